using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Plays rewarded videos for game_hmi_menu and grants the reward of the callback number it was
/// given. current_ads_status: 0 not run yet, 1 request accepted / no reply yet, 2 service not ready,
/// 3 watched to the end and reward given, 4 skipped (no reward), 5 failed to play.
/// </summary>
public class Ads_video_control : MonoBehaviour {

	public int current_ads_status = 0;

	int reward_number;

	public int ShowRewardedAd(int n)
	{
		if (!Advertisement.IsReady("rewardedVideo"))
		{
			current_ads_status = 2;
			return 0;
		}
		reward_number = n;
		current_ads_status = 1;
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
		return 1;
	}

	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				switch (reward_number)
				{
					case 1: game_manager.gamegod_double_exp_rescue = 1; break;
					case 2: game_manager.gamegod_time_rescue_enable = 1; break;
					case 3: game_manager.gamegod_ability_rescue_enable = 1; break;
					case 4: game_manager.gamegod_life_rescue_enable = 1; break;
					// Next-stage privileges: the retry panel's defence +70%; platoon_ctl adds speed.
					case 10: game_manager.gamegod_ads_nextstage_enhance = 1.7f; break;
				}
				current_ads_status = 3;
				break;
			case ShowResult.Skipped:
				current_ads_status = 4;
				break;
			case ShowResult.Failed:
				current_ads_status = 5;
				break;
		}
	}
}
