/*
 * Wraps PlayerPrefs keys for the sound and music switches and the stored missile, cash and score
 * totals behind static methods. A stored 0, which is also the default when the key is unset, means
 * the switch is on. Each Set method for a total adds its argument to the stored value and clamps
 * the result at zero.
 */
using UnityEngine;

public static class Constants{
	
	public  static bool isSoundOn(){
		if(PlayerPrefs.GetInt ("sound", 0)==0){
			return true;
		}else{
			return false;
		}
	}
	public  static bool isMusicOn(){
		if(PlayerPrefs.GetInt ("music", 0)==0){
			return true; 
		}else{
			return false;
		}
	}
	public static void setMusic(int val){
		PlayerPrefs.SetInt ("music",val);
	}
	public static void setSound(int val){
		PlayerPrefs.SetInt ("sound",val);
	}
	public static int GetTotalMissile(){
		return PlayerPrefs.GetInt ("TotalMissile",3);
	}
	
	public static void SetTotalMissile(int val)
	{
		// With no key yet the base is 3, so passing -5 gives -2, which is saved as 0.
		int totalMissile = GetTotalMissile() + val;
		if(totalMissile <= 0)
				totalMissile = 0;
		PlayerPrefs.SetInt ("TotalMissile",totalMissile);
	}
	
	public static int GetTotalCash(){
		return PlayerPrefs.GetInt ("TotalCash",0);
	}
	
	public static void SetTotalCash(int val)
	{
		int totalCash =GetTotalCash() + val;
		if(totalCash <= 0)
			totalCash = 0;
		PlayerPrefs.SetInt ("TotalCash",totalCash);
	}
	
	public static int GetTotalScore(){
		return PlayerPrefs.GetInt ("TotalCash",0);
	}
	
	public static void SetTotalScore(int val)
	{	
		int totalScore =  GetTotalScore() + val;
		if(totalScore <= 0)
			totalScore = 0;
		PlayerPrefs.SetInt ("TotalCash",totalScore);
	}
}
