/*
 * Dictionary helpers that avoid the duplicate-key and missing-key cases: AddSafe overwrites an
 * existing entry instead of adding a second one, and GetSafe returns the caller's fallback when
 * the key is absent.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace Library.Extensions
{
	public static class DictionaryExtension
	{
		public static void AddSafe<K, V>(this IDictionary<K, V> dictionary, K key, V value)
		{
			if (dictionary.ContainsKey(key))
			{
				dictionary[key] = value;
			}
			else
			{
				dictionary.Add(key, value);
			}
		}

		public static V GetSafe<K, V>(this IDictionary<K, V> dictionary, K key, V defValue)
		{
			V value;
			if (dictionary.TryGetValue(key, out value))
			{
				return value;
			}
			else
			{
				return defValue;
			}
		}
	}
}
