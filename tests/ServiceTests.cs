/*
 * Tests the rewarded-ad panel and the game manager against a freshly started player; each test
 * calls Play.Start first, so statics and saved progress begin as at process start.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void A_finished_ad_grants_the_reward_of_its_number_and_a_refused_one_grants_none()
    {
        Play.Start();
        var ads = GameObject.Find("Ads_help_Panel").GetComponent<Ads_video_control>();
        Assert.Equal(1, ads.ShowRewardedAd(1));
        Assert.Equal(1, ads.ShowRewardedAd(2));
        Assert.Equal(1, ads.ShowRewardedAd(3));
        Assert.Equal(1, ads.ShowRewardedAd(4));
        Assert.Equal(1, ads.ShowRewardedAd(10));
        // Status 3 follows finished ads; the block below expects 2 when the ad is not ready, 4
        // when skipped and 5 when failed.
        Assert.Equal(3, ads.current_ads_status);
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { game_manager.gamegod_double_exp_rescue, game_manager.gamegod_time_rescue_enable,
            game_manager.gamegod_ability_rescue_enable, game_manager.gamegod_life_rescue_enable });
        Assert.Equal(1.7f, game_manager.gamegod_ads_nextstage_enhance);

        // Cleared so the final assert shows that the refused, skipped and failed ads left this
        // reward ungranted.
        game_manager.gamegod_double_exp_rescue = 0;
        try
        {
            Advertisement.SetStandInAnswer(false, ShowResult.Finished);
            Assert.Equal(0, ads.ShowRewardedAd(1));
            Assert.Equal(2, ads.current_ads_status);
            Advertisement.SetStandInAnswer(true, ShowResult.Skipped);
            Assert.Equal(1, ads.ShowRewardedAd(1));
            Assert.Equal(4, ads.current_ads_status);
            Advertisement.SetStandInAnswer(true, ShowResult.Failed);
            ads.ShowRewardedAd(1);
            Assert.Equal(5, ads.current_ads_status);
        }
        finally
        {
            // Restores finished answers so later tests, which run one at a time, see ads complete.
            Advertisement.SetStandInAnswer(true, ShowResult.Finished);
        }
        Assert.Equal(0, game_manager.gamegod_double_exp_rescue);
    }

    [Fact]
    public void Game_manager_keeps_one_copy_across_scene_loads_and_rebuilds_the_stage_tables()
    {
        Play.Start();
        // Both tables are altered so the reload must rebuild them to pass.
        game_manager.gamegod_goal_position[0] = Vector3.zero;
        game_manager.gamegod_my_fighter_info[5] = 7;
        EngineHost.LoadScene("game_control_0");
        EngineHost.Frame();
        Assert.Single(Object.FindObjectsOfType<game_manager>());
        Assert.Equal(new Vector3(72.53f, 0, -182.56f), game_manager.gamegod_goal_position[0]);
        Assert.Equal(-1, game_manager.gamegod_my_fighter_info[5]);
    }
}
