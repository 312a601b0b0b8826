/*
 * Each saved value is read and decoded once, in its constructor, and then served from memory.
 * setValue updates memory and writes straight to PlayerPrefs, so a value built later with the same
 * key reads the new text. Two values built earlier on one key do not see each other's changes.
 * Subclasses supply parse, and override format where Convert's invariant text will not read back.
 */
using System;
using System.Globalization;
using UnityEngine;
using com.dev.util.SecurityHelper;

/// <summary>
/// One saved value under its PlayerPrefs key, stored as text through DataEncryption. It is read
/// once when made; setValue changes it and stores it, and PlayerPrefs.Save keeps it for a restart.
/// </summary>
public abstract class ProfileData<T>
{
	protected string key;
	protected T data;

	public ProfileData(string key, T defaultValue)
	{
		this.key = key;
		// A missing key gives the default, which is stored only once setValue is called. Stored
		// text that parse rejects throws out of the constructor.
		data = PlayerPrefs.HasKey(key) ? parse(DataEncryption.decrypt(PlayerPrefs.GetString(key))) : defaultValue;
	}

	public T Data
	{
		get { return data; }
	}

	public void setValue(T value)
	{
		data = value;
		PlayerPrefs.SetString(key, DataEncryption.encrypt(format(value)));
	}

	protected abstract T parse(string text);

	protected virtual string format(T value)
	{
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	public override string ToString()
	{
		return data.ToString();
	}
}

public class IntProfileData : ProfileData<int>
{
	public IntProfileData(string key, int defaultValue) : base(key, defaultValue) {}

	protected override int parse(string text)
	{
		return int.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Converting a null IntProfileData throws, because the operator reads d.data.
	/// </summary>
	public static implicit operator int(IntProfileData d)
	{
		return d.data;
	}
}

public class FloatProfileData : ProfileData<float>
{
	public FloatProfileData(string key, float defaultValue) : base(key, defaultValue) {}

	protected override float parse(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	public static implicit operator float(FloatProfileData d)
	{
		return d.data;
	}
}

public class BoolProfileData : ProfileData<bool>
{
	public BoolProfileData(string key, bool defaultValue) : base(key, defaultValue) {}

	protected override bool parse(string text)
	{
		return bool.Parse(text);
	}

	public static implicit operator bool(BoolProfileData d)
	{
		return d.data;
	}
}

/// <summary>
/// A point in time, stored as its ticks.
/// </summary>
public class DateTimeProfileData : ProfileData<DateTime>
{
	public DateTimeProfileData(string key, DateTime defaultValue) : base(key, defaultValue) {}

	protected override DateTime parse(string text)
	{
		// Only the ticks are stored, so the Kind is lost; a value read back has Unspecified kind.
		return new DateTime(long.Parse(text, CultureInfo.InvariantCulture));
	}

	protected override string format(DateTime value)
	{
		return value.Ticks.ToString(CultureInfo.InvariantCulture);
	}
}
