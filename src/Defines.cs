using UnityEngine;

public enum DefineName
{
	tstar,
	SAMSUNG,
	OUYA,
	KINDLE,
	KINDLEFIRE,
	_ANDROID
}

public class Defines 
{
	public static bool CheckDefine(DefineName name)
	{
		switch(name)
		{
#if tstar
		case DefineName.tstar: return true;
#endif
#if SAMSUNG
		case DefineName.SAMSUNG: return true;
#endif
#if OUYA
		case DefineName.OUYA: return true;
#endif
#if KINDLE
		case DefineName.KINDLE: return true;
#endif
#if KINDLEFIRE
		case DefineName.KINDLEFIRE: return true;
#endif
#if _ANDROID
		case DefineName._ANDROID: return true;
#endif
		}
		return false;
	}
}
