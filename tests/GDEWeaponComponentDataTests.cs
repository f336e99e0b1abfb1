/*
 * xUnit tests for the weapon component record, run against a gde_data.json placed beside the test
 * binary. Each test gets a fresh, empty saved file, so saved overrides never leak between tests.
 * The tests check default loading, saving across reloads, list saving, loading with null defaults,
 * and per-field and full resets. Where a test reloads after a change, it confirms that the change
 * reached the saved file and not just memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace GameDataEditor
{
	// GDEDataManager is static, so its tests stay in this one class and never run in parallel.
	public class GDEWeaponComponentDataTests
	{
		static readonly string DataFilePath = Path.Combine( AppContext.BaseDirectory, "gde_data.json" );
		/// <summary>
		/// A new GUID name per instance means the file does not exist yet, so Init starts with no
		/// saved values.
		/// </summary>
		readonly string _savedDataFilePath = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".json" );

		public GDEWeaponComponentDataTests()
		{
			// xUnit builds a new instance for each test, so this reset runs before every test.
			GDEDataManager.Init( DataFilePath, _savedDataFilePath );
		}

		/// <summary>
		/// Loads the defaults the same way the example program does. The assertions below show
		/// LoadFromDict also applying saved values.
		/// </summary>
		static GDEWeaponComponentData Load( string key )
		{
			Dictionary<string, object> data;
			GDEDataManager.Get( key, out data );
			GDEWeaponComponentData component = new GDEWeaponComponentData();
			component.LoadFromDict( key, data );
			return component;
		}

		static List<string> AttrKeys( GDEWeaponComponentData component )
		{
			return component.WeaponAttrs.ConvertAll( x => x.Key );
		}

		[Fact]
		public void LoadWithNoSaveFileGivesTheDefaultsAndNothingForAnUnknownKey()
		{
			GDEWeaponComponentData component = Load( GDEItemKeys.WeaponComponent_w1_mz );

			Assert.True( component.CanUpgrade );
			Assert.Equal( 1, component.Id );
			Assert.Equal( "mz", component.ComponentName );
			Assert.Equal( new List<string> { "w1_mz_lv0", "w1_mz_lv1", "w1_mz_lv2" }, AttrKeys( component ) );

			Dictionary<string, object> data;
			// "w2" is not among the defaults, so Get returns false and leaves data null.
			Assert.False( GDEDataManager.Get( "w2", out data ) );
			Assert.Null( data );
		}

		[Fact]
		public void AChangedFieldIsSavedOverTheDefaultAcrossRuns()
		{
			GDEWeaponComponentData component = Load( GDEItemKeys.WeaponComponent_w1_st );
			component.CanUpgrade = false;
			component.Id = 7;
			component.ComponentName = "stock";

			// Re-running Init rereads the saved file, so these assertions only pass if the setters
			// wrote to disk.
			GDEDataManager.Init( DataFilePath, _savedDataFilePath );
			GDEWeaponComponentData loaded = Load( GDEItemKeys.WeaponComponent_w1_st );

			Assert.False( loaded.CanUpgrade );
			Assert.Equal( 7, loaded.Id );
			Assert.Equal( "stock", loaded.ComponentName );
		}

		[Fact]
		public void TheAttributeListIsSavedOnlyBySetWeaponAttrs()
		{
			GDEWeaponComponentData component = Load( GDEItemKeys.WeaponComponent_w1_cp );
			component.WeaponAttrs.RemoveAt( 0 );
			// Editing the list in memory saves nothing, so a fresh load still has all 3
			// attributes.
			Assert.Equal( 3, Load( GDEItemKeys.WeaponComponent_w1_cp ).WeaponAttrs.Count );

			component.Set_WeaponAttrs();

			// After Set_WeaponAttrs saves the list, a fresh load sees the 2 remaining keys, in
			// order.
			Assert.Equal( new List<string> { "w1_cp_lv1", "w1_cp_lv2" }, AttrKeys( Load( GDEItemKeys.WeaponComponent_w1_cp ) ) );
		}

		[Fact]
		public void LoadWithoutDefaultsKeepsTheCurrentValuesWhereNothingIsSaved()
		{
			// Setting Id on a throwaway w1_sg instance saves 9 under that record's key.
			Load( GDEItemKeys.WeaponComponent_w1_sg ).Id = 9;
			GDEWeaponComponentData component = Load( GDEItemKeys.WeaponComponent_w1_mz );

			// With null defaults, only saved values are applied. Id becomes the saved 9, and
			// ComponentName keeps the "mz" from the earlier load.
			component.LoadFromDict( GDEItemKeys.WeaponComponent_w1_sg, null );

			Assert.Equal( 9, component.Id );
			Assert.Equal( "mz", component.ComponentName );
		}

		[Fact]
		public void EachResetRestoresItsDefault()
		{
			GDEWeaponComponentData component = Load( GDEItemKeys.WeaponComponent_w1_ifa );
			// The default for this record is false, so true creates a saved override that the
			// reset must remove.
			component.CanUpgrade = true;
			component.Id = 8;
			component.ComponentName = "x";
			component.WeaponAttrs.Clear();
			component.Set_WeaponAttrs();

			component.Reset_CanUpgrade();
			component.Reset_Id();
			component.Reset_ComponentName();
			component.Reset_WeaponAttrs();

			// A fresh load checks that the resets removed the saved overrides, not just the
			// in-memory values.
			GDEWeaponComponentData loaded = Load( GDEItemKeys.WeaponComponent_w1_ifa );
			foreach( GDEWeaponComponentData reset in new[] { component, loaded } )
			{
				Assert.False( reset.CanUpgrade );
				Assert.Equal( 5, reset.Id );
				Assert.Equal( "ifa", reset.ComponentName );
				Assert.Equal( new List<string> { "w1_ifa_lv0" }, AttrKeys( reset ) );
			}
		}

		[Fact]
		public void ResetAllRestoresEveryDefault()
		{
			GDEWeaponComponentData component = Load( GDEItemKeys.WeaponComponent_w1_mz );
			component.Id = 8;
			component.ComponentName = "muzzle";
			component.WeaponAttrs.Clear();
			component.Set_WeaponAttrs();

			component.ResetAll();

			Assert.Equal( 1, component.Id );
			Assert.Equal( "mz", component.ComponentName );
			Assert.Equal( 3, component.WeaponAttrs.Count );
			// A fresh load returning Id 1 shows that ResetAll also cleared the saved Id of 8.
			Assert.Equal( 1, Load( GDEItemKeys.WeaponComponent_w1_mz ).Id );
		}
	}
}
