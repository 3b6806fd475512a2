using UnityEngine;
using System.Globalization;

	// SaveManager : the game's save, kept with PlayerPrefs (a long is kept whole as text)
	public class SaveManager
	{
		public static bool HasKey(string in_key)
		{
			return PlayerPrefs.HasKey(in_key);
		}
		
		public static int GetInt(string in_key)
		{
			return PlayerPrefs.GetInt(in_key, 0);
		}
		
		public static int GetInt(string in_key, int in_default)
		{
			return PlayerPrefs.GetInt(in_key, in_default);
		}
		
		public static void SetInt(string in_key, int in_value)
		{
			PlayerPrefs.SetInt(in_key, in_value);
		}
		
		public static float GetFloat(string in_key)
		{
			return PlayerPrefs.GetFloat(in_key, 0);
		}
		
		public static float GetFloat(string in_key, float in_default)
		{
			return PlayerPrefs.GetFloat(in_key, in_default);
		}
		
		public static void SetFloat(string in_key, float in_value)
		{
			PlayerPrefs.SetFloat(in_key, in_value);
		}
		
		public static long GetLong(string in_key, long in_default)
		{
			long value;
			if(long.TryParse(PlayerPrefs.GetString(in_key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return in_default;
		}
		
		public static void SetLong(string in_key, long in_value)
		{
			PlayerPrefs.SetString(in_key, in_value.ToString(CultureInfo.InvariantCulture));
		}
		
		public static void DeleteAll()
		{
			PlayerPrefs.DeleteAll();
		}
		
		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
