/*
 * Holds the game's saved progress and settings in a lazily created singleton backed by
 * PlayerPrefs. The constructor loads each stored value with its default: level, unlocked levels
 * and player ID start at 1, the rest at 0. Every property setter stores the new value and then
 * saves all fields at once. Reset wipes PlayerPrefs and reloads the defaults.
 */
using System.Security.Cryptography;
using UnityEngine;

public class Preferences
{ 
	#region All Variables
	private static Preferences _instance;

	private int _ads = 0;
	private int _playerId = 1;

	private int _unlockOne = 0;
	private int _unlockTwo = 0;
	private int _level = 1;
	private int _levelUnlock = 1;
	private int _score = 0;
	private int _rateUs = 0;
	private int _cMode = 0;

	/// <summary>
	/// useCar and Reward below are plain fields that Load and Save skip, so they last only while
	/// the app runs.
	/// </summary>
	public bool useCar;
	private int _isRate = 0;
	public bool Reward = false;
	#endregion


	private Preferences()
	{
		Load();
	}

	public static Preferences Instance
	{
		get
		{
			// The first access from any script triggers the load from PlayerPrefs.
			if (_instance == null)
			{
				_instance = new Preferences();
			}

			return _instance;
		}
	}

	private void Load()
	{
		_unlockOne = PlayerPrefs.GetInt("_unlockOne", 0);
		_unlockTwo = PlayerPrefs.GetInt("_unlockTwo", 0);
		_ads = PlayerPrefs.GetInt("ads", 0);

		_playerId = PlayerPrefs.GetInt("playerId", 1);
		_isRate = PlayerPrefs.GetInt ("israte", 0);
		_cMode = PlayerPrefs.GetInt ("cMode", 0);
		_level = PlayerPrefs.GetInt ("level", 1);
		_score = PlayerPrefs.GetInt ("score", 0);
		_rateUs = PlayerPrefs.GetInt ("rateUs", 0);
		_levelUnlock = PlayerPrefs.GetInt ("levelUnlock", 1);

	}

	/// <summary>
	/// Writes all ten values and flushes them, so one setter call persists the whole state; the
	/// keys must match those in Load.
	/// </summary>
	private void Save()
	{
		PlayerPrefs.SetInt("_unlockOne", _unlockOne);
		PlayerPrefs.SetInt("ads", _ads);
		PlayerPrefs.SetInt("_unlockTwo", _unlockTwo);
		PlayerPrefs.SetInt("playerId", _playerId);
		PlayerPrefs.SetInt ("israte", _isRate);
		PlayerPrefs.SetInt ("level", _level);
		PlayerPrefs.SetInt ("score", _score);
		PlayerPrefs.SetInt ("rateUs", _rateUs);
		PlayerPrefs.SetInt ("levelUnlock", _levelUnlock);
		PlayerPrefs.SetInt ("cMode", _cMode);
		PlayerPrefs.Save ();
	}

	public void Reset()
	{
		// After DeleteAll, Load finds no keys and so returns each field to its default.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Load();
	}

	public int isRate
	{
		get{ return _isRate; }
		set{ _isRate = value; Save ();}
	}

	public int Level
	{
		get{ return _level; }
		set{ _level = value; Save ();}
	}

	public int CarrerMode
	{
		get{ return _cMode; }
		set{ _cMode = value; Save ();}
	}

	public int Score
	{
		get{ return _score; }
		set{ _score = value; Save ();}
	}

	public int RateUs
	{
		get{ return _rateUs; }
		set{ _rateUs = value; Save ();}
	}

	public int LevelUnlock
	{
		get{ return _levelUnlock; }
		set{ _levelUnlock = value; Save ();}
	}

	public int PlayerID
	{
		get{ return _playerId; }
		set{ _playerId = value; Save ();}
	}

	public int UnlockOne
	{
		get{ return _unlockOne; }
		set{ _unlockOne = value; Save ();}
	}

	public int UnlockTwo
	{
		get{ return _unlockTwo; }
		set{ _unlockTwo = value; Save ();}
	}

	public int RemoveAds
	{
		get{ return _ads; }
		set{ _ads = value;Save ();}
	}
}
