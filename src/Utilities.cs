using System;

public class Utilities {
	/// <summary>A count of seconds as "mm:ss", or "hh:mm:ss" with the hours (and "Nd " before it past a day).</summary>
	public static string formatDHMS(float seconds, bool withHours){
		int total = (int)seconds;
		string sign = total < 0 ? "-" : string.Empty;
		total = Math.Abs(total);
		if(!withHours){
			return sign + string.Format("{0:00}:{1:00}", total / 60, total % 60);
		}
		string days = total >= 86400 ? total / 86400 + "d " : string.Empty;
		return sign + days + string.Format("{0:00}:{1:00}:{2:00}", total / 3600 % 24, total / 60 % 60, total % 60);
	}
}
