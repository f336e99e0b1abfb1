/*
 * Keeps two in-memory dictionaries parsed from JSON: read-only default records, and saved
 * overrides keyed by strings such as recordKey_fieldName. Init must run before any other member,
 * and running it again drops in-memory state and rereads both files from disk. Each setter stores
 * a value in the overrides and immediately rewrites the whole saved file. Each getter returns the
 * saved value if one exists, or else the caller's fallback. Custom lists are saved as lists of
 * item keys and rebuilt from the defaults when read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameDataEditor
{
	public static class GDEDataManager
	{
		/// <summary>
		/// Maps each record key to that record's field dictionary. Only Init assigns it.
		/// </summary>
		static Dictionary<string, object> _data;
		/// <summary>
		/// Holds only values that differ from the defaults. A key missing here means the default
		/// applies.
		/// </summary>
		static Dictionary<string, object> _saved;
		static string _savedDataFilePath;

		public static void Init( string dataFilePath, string savedDataFilePath )
		{
			_data = Read( dataFilePath );
			_savedDataFilePath = savedDataFilePath;
			// Without a saved file every getter returns its fallback, and the file is first
			// created by the next Write.
			_saved = File.Exists( savedDataFilePath ) ? Read( savedDataFilePath ) : new Dictionary<string, object>();
		}

		public static bool Get( string key, out Dictionary<string, object> data )
		{
			object record;
			bool found = _data.TryGetValue( key, out record );
			// For a missing key, record is null and data comes back null. A value that is not an
			// object makes the cast throw InvalidCastException.
			data = (Dictionary<string, object>)record;
			return found;
		}

		public static void SetBool( string savedKey, bool value )
		{
			Save( savedKey, value );
		}

		public static void SetInt( string savedKey, int value )
		{
			Save( savedKey, value );
		}

		public static void SetString( string savedKey, string value )
		{
			Save( savedKey, value );
		}

		public static void SetCustomList<T>( string savedKey, List<T> list ) where T : IGDEData
		{
			// Only the item keys are stored. GetCustomList turns them back into items by reloading
			// each one from the defaults.
			Save( savedKey, list.ConvertAll<object>( x => x.Key ) );
		}

		public static bool GetBool( string savedKey, bool fallback )
		{
			bool value;
			return _saved.TryGetBool( savedKey, out value ) ? value : fallback;
		}

		public static int GetInt( string savedKey, int fallback )
		{
			int value;
			return _saved.TryGetInt( savedKey, out value ) ? value : fallback;
		}

		public static string GetString( string savedKey, string fallback )
		{
			string value;
			return _saved.TryGetString( savedKey, out value ) ? value : fallback;
		}

		public static List<T> GetCustomList<T>( string savedKey, List<T> fallback ) where T : IGDEData, new()
		{
			List<T> value;
			return _saved.TryGetCustomList( savedKey, out value ) ? value : fallback;
		}

		public static void ResetToDefault( string recordKey, string fieldName )
		{
			// Removing the override makes the getters fall back to the default. The file is
			// rewritten even when no entry existed.
			_saved.Remove( recordKey + "_" + fieldName );
			Write();
		}

		static void Save( string savedKey, object value )
		{
			_saved[savedKey] = value;
			Write();
		}

		static void Write()
		{
			// The saved values are the bool, int, string and List<object> kinds that ToValue
			// produces, so the file reads back into the same shapes.
			File.WriteAllText( _savedDataFilePath, JsonSerializer.Serialize( _saved ) );
		}

		static Dictionary<string, object> Read( string path )
		{
			// The file's root must be a JSON object, or the cast throws.
			return (Dictionary<string, object>)ToValue( JsonDocument.Parse( File.ReadAllText( path ) ).RootElement );
		}

		// Each JSON value becomes a plain bool, int, string, List<object> or Dictionary<string, object>.
		static object ToValue( JsonElement json )
		{
			// Numbers must be whole and fit in an int, or GetInt32 throws. Null and any other kind
			// fall through to GetBoolean.
			return json.ValueKind switch
			{
				JsonValueKind.Object => json.EnumerateObject().ToDictionary( p => p.Name, p => ToValue( p.Value ) ),
				JsonValueKind.Array => json.EnumerateArray().Select( ToValue ).ToList(),
				JsonValueKind.Number => json.GetInt32(),
				JsonValueKind.String => json.GetString(),
				_ => json.GetBoolean()
			};
		}
	}
}
