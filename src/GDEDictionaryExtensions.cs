/*
 * Provides typed lookups on a string-keyed dictionary. Each lookup reports whether the key exists
 * and casts the stored value to the requested type. A present value of the wrong type throws
 * InvalidCastException rather than returning false.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	public static class GDEDictionaryExtensions
	{
		public static bool TryGetBool( this Dictionary<string, object> dict, string key, out bool value )
		{
			return TryGet( dict, key, out value );
		}

		public static bool TryGetInt( this Dictionary<string, object> dict, string key, out int value )
		{
			return TryGet( dict, key, out value );
		}

		public static bool TryGetString( this Dictionary<string, object> dict, string key, out string value )
		{
			return TryGet( dict, key, out value );
		}

		public static bool TryGetCustomList<T>( this Dictionary<string, object> dict, string key, out List<T> value ) where T : IGDEData, new()
		{
			List<object> itemKeys;
			bool found = TryGet( dict, key, out itemKeys );
			// Each stored key is looked up in the defaults and loaded into a new T. A key absent
			// from the defaults hands null data to LoadFromDict.
			value = found ? itemKeys.ConvertAll( itemKey => {
				Dictionary<string, object> data;
				GDEDataManager.Get( (string)itemKey, out data );
				T item = new T();
				item.LoadFromDict( (string)itemKey, data );
				return item;
			} ) : null;
			return found;
		}

		static bool TryGet<T>( Dictionary<string, object> dict, string key, out T value )
		{
			object obj;
			bool found = dict.TryGetValue( key, out obj );
			// The stored object must already be a T. For example, a boxed int unboxes to int but
			// not to long.
			value = found ? (T)obj : default( T );
			return found;
		}
	}
}
