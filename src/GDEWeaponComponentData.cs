/*
 * Wraps one weapon component's data entry, keeping in-memory fields that mirror values stored
 * through GDEDataManager under names made of the entry key, an underscore and the field name.
 * LoadFromDict seeds the fields from a data dictionary and then reads saved values over them,
 * property setters write changes back, and the Reset methods restore defaults and reread them. The
 * attribute list is a plain public field, so edits to it are stored only when Set_WeaponAttrs is
 * called.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	public class GDEWeaponComponentData : IGDEData
	{
		public GDEWeaponComponentData()
		{
			_key = string.Empty;
		}

		public GDEWeaponComponentData( string key )
		{
			_key = key;
		}



		private static string CanUpgradeKey = "CanUpgrade";
		bool _CanUpgrade;
		public bool CanUpgrade
		{
			get
			{
				return _CanUpgrade;
			}
			set 
			{
				// Writes only on change, so assigning the value already held leaves storage
				// untouched.
				if(_CanUpgrade != value)
				{
					_CanUpgrade = value;

					// With key w1_mz the stored name is w1_mz_CanUpgrade; the Id and ComponentName
					// setters build their names the same way.
					GDEDataManager.SetBool( _key + "_" + CanUpgradeKey, _CanUpgrade );
				}
			}
		} 

		private static string IdKey = "Id";
		int _Id;
		public int Id
		{
			get
			{
				return _Id;
			}
			set 
			{
				if(_Id != value)
				{
					_Id = value;

					GDEDataManager.SetInt( _key + "_" + IdKey, _Id );
				}
			}
		} 

		private static string ComponentNameKey = "ComponentName";
		string _ComponentName;
		public string ComponentName
		{
			get
			{
				return _ComponentName;
			}
			set 
			{
				if(_ComponentName != value)
				{
					_ComponentName = value;

					GDEDataManager.SetString( _key + "_" + ComponentNameKey, _ComponentName );
				}
			}
		} 

		private static string WeaponAttrsKey = "WeaponAttrs";
		public List<GDEWeaponAttributeData> WeaponAttrs;
		public void Set_WeaponAttrs()
		{
			GDEDataManager.SetCustomList<GDEWeaponAttributeData>( _key + "_" + WeaponAttrsKey, WeaponAttrs );
		} 


		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;

			// With no dictionary, the current field values are the ones handed to the saved-data
			// lookup.
			if (dict == null)
			{
				LoadFromSavedData( dataKey );
				return;
			}
			dict.TryGetBool(CanUpgradeKey, out _CanUpgrade);
			dict.TryGetInt(IdKey, out _Id);
			dict.TryGetString(ComponentNameKey, out _ComponentName);
			dict.TryGetCustomList<GDEWeaponAttributeData>(WeaponAttrsKey, out WeaponAttrs);

			// Runs after the dictionary reads so that saved values are read last and take
			// precedence.
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;


			// Each getter receives the current field value, just set from the dictionary, as its
			// second argument.
			_CanUpgrade = GDEDataManager.GetBool( _key + "_" + CanUpgradeKey, _CanUpgrade );
			_Id = GDEDataManager.GetInt( _key + "_" + IdKey, _Id );
			_ComponentName = GDEDataManager.GetString( _key + "_" + ComponentNameKey, _ComponentName );
			WeaponAttrs = GDEDataManager.GetCustomList<GDEWeaponAttributeData>( _key + "_" + WeaponAttrsKey, WeaponAttrs );
		}

		public void Reset_CanUpgrade()
		{
			GDEDataManager.ResetToDefault( _key, CanUpgradeKey );

			Dictionary<string, object> data;
			GDEDataManager.Get( _key, out data );
			// The field is reread after the reset because ResetToDefault is given only key names
			// and cannot change this private field itself.
			data.TryGetBool(CanUpgradeKey, out _CanUpgrade);
		}

		public void Reset_Id()
		{
			GDEDataManager.ResetToDefault( _key, IdKey );

			Dictionary<string, object> data;
			GDEDataManager.Get( _key, out data );
			data.TryGetInt(IdKey, out _Id);
		}

		public void Reset_ComponentName()
		{
			GDEDataManager.ResetToDefault( _key, ComponentNameKey );

			Dictionary<string, object> data;
			GDEDataManager.Get( _key, out data );
			data.TryGetString(ComponentNameKey, out _ComponentName);
		}

		public void Reset_WeaponAttrs()
		{
			GDEDataManager.ResetToDefault( _key, WeaponAttrsKey );

			Dictionary<string, object> data;
			GDEDataManager.Get( _key, out data );
			data.TryGetCustomList<GDEWeaponAttributeData>(WeaponAttrsKey, out WeaponAttrs);

			// After the list is reread, each attribute entry is reset in turn through its own
			// ResetAll.
			WeaponAttrs = GDEDataManager.GetCustomList<GDEWeaponAttributeData>( _key + "_" + WeaponAttrsKey, WeaponAttrs );
			WeaponAttrs.ForEach( x => {
				x.ResetAll();
			} );
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, IdKey );
			GDEDataManager.ResetToDefault( _key, ComponentNameKey );
			GDEDataManager.ResetToDefault( _key, WeaponAttrsKey );
			GDEDataManager.ResetToDefault( _key, CanUpgradeKey );

			Reset_WeaponAttrs();

			Dictionary<string, object> data;
			GDEDataManager.Get( _key, out data );
			// Reloads every field through LoadFromDict, which again reads saved data after the
			// dictionary values.
			LoadFromDict( _key, data );
		}
	}
}
