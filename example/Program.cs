/*
 * Loads the default records and any saved overrides, then prints one weapon component per key. The
 * key comes from the first argument, or five built-in keys are used instead. An optional second
 * argument either resets the component or sets its Id first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameDataEditor;

// The defaults file is found next to the binary, but the saved file path is relative, so it
// resolves against the current working directory.
GDEDataManager.Init( Path.Combine( AppContext.BaseDirectory, "gde_data.json" ), "gde_saved.json" );

string[] keys = args.Length > 0 ? new[] { args[0] } : new[] { GDEItemKeys.WeaponComponent_w1_mz, GDEItemKeys.WeaponComponent_w1_st,
	GDEItemKeys.WeaponComponent_w1_cp, GDEItemKeys.WeaponComponent_w1_sg, GDEItemKeys.WeaponComponent_w1_ifa };
foreach( string key in keys )
{
	Dictionary<string, object> data;
	if(!GDEDataManager.Get( key, out data ))
	{
		Console.WriteLine( "Not found: " + key );
		// An unknown key stops the run with exit code 1, even if earlier keys already printed.
		return 1;
	}
	GDEWeaponComponentData component = new GDEWeaponComponentData();
	component.LoadFromDict( key, data );
	if(args.Length > 1)
	{
		if(args[1] == "reset")
			component.ResetAll();
		else
			component.Id = int.Parse( args[1] );
	}
	Console.WriteLine( key + " Id=" + component.Id + " CanUpgrade=" + component.CanUpgrade + " ComponentName=" + component.ComponentName
		+ " WeaponAttrs=" + string.Join( ",", component.WeaponAttrs.ConvertAll( x => x.Key ) ) );
}
return 0;
