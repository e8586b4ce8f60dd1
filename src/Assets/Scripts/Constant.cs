// The game's shared state: each level's counts, set by Shoot and read by the deer, and the promo addresses.
public class Constant
{
	/// <summary>
	/// These are static, so they keep their values across Application.Load. Nothing in a scene load
	/// resets them.
	/// </summary>
	public static int Total_Opp;
	public static int Tota_Bullet;
	public static int Head_Shoot;
	public static float Totat_Time;
	public static bool First_Shoot;
	public static bool Deer_Death;
	public static bool Moving_Camera;
	public static bool Is_Zoom;

	// Deer to kill on each level.
	public static int No_Off_Opp_1 = 1;
	public static int No_Off_Opp_2 = 1;
	public static int No_Off_Opp_3 = 1;
	public static int No_Off_Opp_4 = 1;
	public static int No_Off_Opp_5 = 2;
	public static int No_Off_Opp_6 = 1;
	public static int No_Off_Opp_7 = 1;
	public static int No_Off_Opp_8 = 1;
	public static int No_Off_Opp_9 = 1;
	public static int No_Off_Opp_10 = 1;

	// Each serves a text "imageUrl&clickUrl".
	public static string SPLASH_URL = "YOUR_SPLASH_PROMO_URL";
	public static string EXIT_URL = "YOUR_EXIT_PROMO_URL";
	// Opened when no promo image came: the developer's page.
	public static string OFFLINE_SPLASH_URL = "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en";
	public static string OFFLINE_EXIT_URL = "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en";
}
