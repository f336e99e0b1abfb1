/*
 * Describes a weapon attribute record that carries only its key. Every load just records that key,
 * so ResetAll has no fields to restore beyond it.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	public class GDEWeaponAttributeData : IGDEData
	{
		/// <summary>
		/// The dictionary is ignored, so null data is accepted here.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
		}

		public void ResetAll()
		{
			Dictionary<string, object> data;
			GDEDataManager.Get( _key, out data );
			LoadFromDict( _key, data );
		}
	}
}
