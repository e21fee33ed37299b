// The menu scene "game_control_0": what its scene file would hold for the scripts (no art). Every
// name game_hmi_menu and Purchaser look up, with the component they take from it; the panels at the
// origin; the inspector's links (sprites the scripts copy, the two sounds, the button wiring).
using System;
using UnityEngine;
using UnityEngine.UI;
using CompleteProject;

public static class MenuScene
{
    const string Rings = "leader fighter supply attack deffence";

    public static void Build()
    {
        new GameObject("game_manager").AddComponent<game_manager>();
        GameObject hmi = new GameObject("game_hmi_menu");
        game_hmi_menu menu = hmi.AddComponent<game_hmi_menu>();
        for (int i = 0; i < 2; i++) // [0] panel sound, [1] decision sound
            hmi.AddComponent<AudioSource>().clip = new AudioClip { name = i == 0 ? "fly" : "decision" };
        new GameObject("back_panel").AddComponent<back_panel_ctl>();
        GameObject character = new GameObject("boss_character");
        character.AddComponent<boss_character_control>();
        Rigidbody body = character.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.drag = 20;

        // Main screen: stats, ring lamps and covers, stage buttons with their covers, bonus indicators.
        Transform main = null; // the main screen's objects sit at the root
        Add<Text>(main, "Text_life_point Text_ability_point Text_experience_point Text_life_title Text_ability_title Text_exp_title"
            + " Text_leader_title Text_fighter_title Text_supply_title Text_attack_title Text_defense_title");
        Add<Image>(main, "stage_select_rect ring_supply_cover ring_attack_cover ring_deffence_cover"
            + " Image_rescue_small1 Image_rescue_small2 Image_rescue_small3 Image_rescue_small4");
        for (int ring = 0; ring < 5; ring++)
            for (int lamp = 0; lamp < 5; lamp++)
                Add<Image>(main, "lamp_" + ring + "_" + lamp);
        for (int stage = 0; stage < 10; stage++)
        {
            Add<Image>(main, "Image_button_cover" + (stage + 1));
            Buttons(menu, main, "Button" + (stage + 1) + "=On_stage_" + stage);
        }
        Buttons(menu, main, "Button_Ads:Text=On_ads_panel_display Button_Purchase:Text=On_purchase_panel_display"
            + " Button_description:Text=On_story_display Button_manual:Text=On_menu_display"
            + " exit=On_exit_button parameter_clear=On_clear_button");
        foreach (string ring in Rings.Split(' '))
            Buttons(menu, main, "debug_" + ring + "=On_ring_" + ring + "_level");

        // Experience distribution page.
        Transform share = Panel("ui_experience_panel").transform;
        Add<Text>(share, "Text_current_battle_experience Text_total_battle_experience Text_ring_title Text_selection_title"
            + " Text_each_current_exp_title Text_each_exp_point Text_next_level_exp Text_current_battle_experience_title"
            + " Text_total_battle_experience_title Text_exp_distribution_description Text_exp_distribution_page_title"
            + " Text_leader_title2 Text_fighter_title2 Text_supply_title2 Text_attack_title2 Text_defense_title2");
        Add<Image>(share, "ring_supply_cover2 ring_attack_cover2 ring_deffence_cover2 Image_select_aralm");
        Add<Image>(share, "Image_selected").sprite = new Sprite { name = "selected" };
        Add<Image>(share, "Image_not_select").sprite = new Sprite { name = "not_selected" };
        foreach (string ring in Rings.Split(' '))
        {
            Add<Text>(share, "Text_nextlevel_" + ring + "_exp Text_total_" + ring + "_exp Text_current_" + ring + "_exp");
            Buttons(menu, share, "Button_share_" + ring + "=On_toggle_" + ring + "_expshare");
        }
        Buttons(menu, share, "Button_enter:Text=On_decision_enter");

        // Reward-video panel: its controller, the bonus rows, the watch buttons.
        GameObject adsPanel = Panel("Ads_help_Panel");
        adsPanel.AddComponent<Ads_video_control>();
        Transform ads = adsPanel.transform;
        Add<Text>(ads, "Text_ads_title1 Text_ads_title2 Text_ads_wait_message Text_description1 Text_description2"
            + " Text_description3 Text_description4 Text_rescue_status1 Text_rescue_status2 Text_rescue_status3 Text_rescue_status4");
        Add<Image>(ads, "Image_rescue_enable2 Image_rescue_enable3 Image_rescue_enable4 Image_ads_cover"
            + " Image_double_exp_cover Image_time_ext_cover Image_ability_ext_cover Image_life_ext_cover");
        Add<Image>(ads, "Image_rescue_enable1").sprite = new Sprite { name = "rescue_enabled" };
        Add<Image>(ads, "Image_rescue_disable").sprite = new Sprite { name = "rescue_disabled" };
        Buttons(menu, ads, "Button_double_experience:Text=On_watch_ads_double_exp Button_time_extention:Text=On_watch_ads_time_ext"
            + " Button_ability_extention:Text=On_watch_ads_ability_ext Button_life_extention:Text=On_watch_ads_life_ext"
            + " Button_back_to_battle_ads:Text_back_ads=Off_ads_panel_display");

        // Purchase panel: the store's listener and its product texts.
        GameObject purchasePanel = Panel("Purchase_Panel");
        Purchaser purchaser = purchasePanel.AddComponent<Purchaser>();
        Transform shop = purchasePanel.transform;
        Add<Text>(shop, "ui_text_experience1000 ui_text_experience6000 ui_text_ring_supply ui_text_ring_attack ui_text_ring_defense"
            + " ui_text_purchase_exp ui_text_current_exp Text_purchase_title1 Text_purchase_title2");
        Add<Image>(shop, "Image_purchase_supply_cover Image_purchase_attack_cover Image_purchase_defense_cover");
        Buttons(purchaser, shop, "Button_Purchase1:Text=BuyExperience1000 Button_Purchase2:Text=BuyExperience6000"
            + " Button_Purchase3:Text=Buy_RING_SUPPLY Button_Purchase4:Text=Buy_RING_ATTACK Button_Purchase5:Text=Buy_RING_DEFENSE");
        Buttons(menu, shop, "Button_back_to_battle:Text=Off_purchase_panel_display");

        // Retry panel for a stage already fought.
        Transform retry = Panel("next_stage_ads_panel").transform;
        Add<Text>(retry, "Text_next_stage_ads_title Text_next_stage_ads_detail Text_next_stage_ads Text_next_stage_no_ads Text_next_stage_ads_result");
        Add<Image>(retry, "Image_no_thanks_cover Image_next_ads_result_back");
        Buttons(menu, retry, "Button_accept_ads:Text=On_next_battle_stage_with_ads Button_no_thanks_ads:Text=On_next_battle_stage_without_ads");

        // Story and manual page.
        Transform story = Panel("story_panel").transform;
        Add<Text>(story, "Text_story_title Text_story_content_english Text_story_content_japanese Text_game_statistics");
        Add<Image>(story, "Image_manual_english Image_manual_japanese");
        Add<InputField>(story, "story_InputField");
        Buttons(menu, story, "Button_story_return:Text=On_stroy_and_menu_back");
    }

    static GameObject Panel(string name)
    {
        return Add<Image>(null, name).gameObject;
    }

    /// <summary>One object a name (names separated by spaces) under parent, each with a T; returns the last T.</summary>
    static T Add<T>(Transform parent, string names) where T : Component
    {
        T last = null;
        foreach (string name in names.Split(' '))
        {
            GameObject ui = new GameObject(name);
            ui.transform.parent = parent;
            last = ui.AddComponent<T>();
        }
        return last;
    }

    /// <summary>Buttons written "NAME=HANDLER" or "NAME:LABEL=HANDLER" (LABEL: the child Text the scripts
    /// write the label to): a click calls target's public HANDLER, as the inspector's OnClick entry would.</summary>
    static void Buttons(MonoBehaviour target, Transform parent, string specs)
    {
        foreach (string spec in specs.Split(' '))
        {
            string[] nameAndHandler = spec.Split('='), nameAndLabel = nameAndHandler[0].Split(':');
            Button button = Add<Button>(parent, nameAndLabel[0]);
            button.gameObject.AddComponent<Image>();
            button.onClick = (Action)Delegate.CreateDelegate(typeof(Action), target, nameAndHandler[1]);
            if (nameAndLabel.Length > 1)
                Add<Text>(button.transform, nameAndLabel[1]);
        }
    }
}
