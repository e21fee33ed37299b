/*
 * Runs the main menu scene shown between battles. It loads or initialises the player's progress,
 * which lives in static game_manager fields and is stored in PlayerPrefs, then shows ring levels,
 * stage buttons and rescue icons, and lets the player split battle experience across five rings.
 * Start finds every UI object by name, moves the side panels far from their shown positions, and
 * either loads saved data or, when returning from a battle, opens the experience-split panel.
 * Update makes the highlights blink and polls the Ads_video_control status for the ad panel and
 * the retry panel. Button handlers count the battle, may route through a rewarded ad, save, and
 * load the battle scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;

/// <summary>
/// Start and initial_display_object_set fetch almost every UI reference again by name, so most
/// values set on the public fields in the Inspector are replaced when the scene starts. If a scene
/// object is renamed, its GameObject.Find returns null and the chained GetComponent call throws.
/// </summary>
public class game_hmi_menu : MonoBehaviour {
    /// <summary>
    /// Blinking frame over the selected stage button. display_set places it from
    /// gamegod_next_stage, and Update recolours it every frame.
    /// </summary>
    public Image ui_image_stage_select_rect;
    /// <summary>
    /// Covers over the supply, attack and defence rings on the main layout. display_set shows each
    /// one while that ring's level is 0 and removes it once the level is above 0.
    /// </summary>
    public Image ui_image_ring_supply_cover;
    public Image ui_image_ring_attack_cover;
    public Image ui_image_ring_deffence_cover;
    /// <summary>
    /// Lamp grid. The first index is the ring row (0 leader, 1 fighter, 2 supply, 3 attack, 4
    /// defence) and the second is the lamp slot. display_set lights slots 0 to level-1 in each row.
    /// </summary>
    public Image ui_image_lamp_0_0;
    public Image ui_image_lamp_0_1;
    public Image ui_image_lamp_0_2;
    public Image ui_image_lamp_0_3;
    public Image ui_image_lamp_0_4;
    public Image ui_image_lamp_1_0;
    public Image ui_image_lamp_1_1;
    public Image ui_image_lamp_1_2;
    public Image ui_image_lamp_1_3;
    public Image ui_image_lamp_1_4;
    public Image ui_image_lamp_2_0;
    public Image ui_image_lamp_2_1;
    public Image ui_image_lamp_2_2;
    public Image ui_image_lamp_2_3;
    public Image ui_image_lamp_2_4;
    public Image ui_image_lamp_3_0;
    public Image ui_image_lamp_3_1;
    public Image ui_image_lamp_3_2;
    public Image ui_image_lamp_3_3;
    public Image ui_image_lamp_3_4;
    public Image ui_image_lamp_4_0;
    public Image ui_image_lamp_4_1;
    public Image ui_image_lamp_4_2;
    public Image ui_image_lamp_4_3;
    public Image ui_image_lamp_4_4;
    /// <summary>
    /// Scene objects Button1 to Button10 map to stage indices 0 to 9. Their click handlers are
    /// On_stage_0 to On_stage_9.
    /// </summary>
    public Button ui_button_stage1;
    public Button ui_button_stage2;
    public Button ui_button_stage3;
    public Button ui_button_stage4;
    public Button ui_button_stage5;
    public Button ui_button_stage6;
    public Button ui_button_stage7;
    public Button ui_button_stage8;
    public Button ui_button_stage9;
    public Button ui_button_stage10;
    /// <summary>
    /// Each cover sits over the stage button with the same number. display_set moves it 10000 units
    /// right to reveal an unlocked stage, or returns it to its stored cover_pos to keep the stage
    /// locked.
    /// </summary>
    public Image ui_button_cover1;
    public Image ui_button_cover2;
    public Image ui_button_cover3;
    public Image ui_button_cover4;
    public Image ui_button_cover5;
    public Image ui_button_cover6;
    public Image ui_button_cover7;
    public Image ui_button_cover8;
    public Image ui_button_cover9;
    public Image ui_button_cover10;
    /// <summary>
    /// Small rescue indicators in the order double experience, time, ability, life. display_set
    /// swaps each sprite between the enabled and disabled sprites captured in Start.
    /// </summary>
    public Image ui_image_rescue_small1;
    public Image ui_image_rescue_small2;
    public Image ui_image_rescue_small3;
    public Image ui_image_rescue_small4;
    /// <summary>
    /// Template images only: On_Share_Experience copies their sprites into ui_sprite_selected and
    /// ui_sprite_not_sel to paint the five share toggles.
    /// </summary>
    public Image ui_image_selected;
    public Image ui_image_not_select;
    public Button ui_button_main_exit; // only for debug
    public Button ui_button_main_parameter_clear; // only for debug
    public Button ui_button_debug_leader; // only for debug
    public Button ui_button_debug_fighter; // only for debug
    public Button ui_button_debug_supply; // only for debug
    public Button ui_button_debug_attack; // only for debug
    public Button ui_button_debug_defense; // only for debug
    /// <summary>
    /// None of these four sprites is set in the Inspector. Start fills the rescue pair and
    /// On_Share_Experience fills the selection pair, both from template images in the scene.
    /// </summary>
    private Sprite ui_sprite_not_sel;
    private Sprite ui_sprite_selected;
    private Sprite ui_sprite_rescue_enabled;
    private Sprite ui_sprite_rescue_disabled;
    /// <summary>
    /// Life, ability and total experience readouts. Start finds them only after the load or
    /// initialise step; display_set and On_update_share_experience rewrite them with format F0,
    /// which shows no decimals.
    /// </summary>
    public Text ui_text_lifemax;
    public Text ui_text_abilitymax;
    public Text ui_text_experience;
    // common use title
    public Text ui_text_life_title;
    /// <summary>
    /// Shared headings of the main status area. The Japanese branch of Start relabels them.
    /// </summary>
    public Text ui_text_ability_title;
    public Text ui_text_exp_title;
    // Ring Layout from ADS Rescue MENU
    public GameObject g_ui_experience_panel;
    /// <summary>
    /// Panels are shown and hidden by moving their local position, not with SetActive, so their
    /// components stay active. The shown position of each one is captured once in Start.
    /// </summary>
    public GameObject g_ui_ads_help_panel;
    public GameObject g_ui_purchase_panel;
    // below is Ring Layout
    public GameObject g_ui_next_stage_ads_panel;
    public GameObject g_ui_story_panel;
    // for exp distribution
    public Button ui_button_share_leader;
    /// <summary>
    /// Share toggles of the experience-split panel, together with ui_button_share_leader above.
    /// On_Share_Experience sets each toggle's Image sprite to show whether that ring is selected.
    /// </summary>
    public Button ui_button_share_fighter;
    public Button ui_button_share_supply;
    public Button ui_button_share_attack;
    public Button ui_button_share_deffence;
    public Button ui_button_enter;
    /// <summary>
    /// Split-panel readouts. Current is this battle's share, total is the share plus the ring's
    /// stored experience, and next level is the threshold taken from next_ring_exp_level.
    /// </summary>
    public Text ui_text_current_battle_experience;
    public Text ui_text_total_battle_experience;
    public Text ui_text_nextlevel_leader_exp;
    public Text ui_text_nextlevel_fighter_exp;
    public Text ui_text_nextlevel_supply_exp;
    public Text ui_text_nextlevel_attack_exp;
    public Text ui_text_nextlevel_deffence_exp;
    public Text ui_text_total_leader_exp;
    public Text ui_text_total_fighter_exp;
    public Text ui_text_total_supply_exp;
    public Text ui_text_total_attack_exp;
    public Text ui_text_total_deffence_exp;
    public Text ui_text_current_leader_exp;
    public Text ui_text_current_fighter_exp;
    public Text ui_text_current_supply_exp;
    public Text ui_text_current_attack_exp;
    public Text ui_text_current_deffence_exp;
    /// <summary>
    /// Split-panel labels, relabelled in Japanese by Start. ui_selection_title and
    /// ui_text_exp_distribution_description also pulse red in Update.
    /// </summary>
    public Text ui_text_ring_title;
    public Text ui_selection_title;
    public Text ui_text_each_current_exp_title;
    public Text ui_text_each_exp_point;
    public Text ui_text_next_level_exp;
    public Text ui_text_current_battle_experience_title;
    public Text ui_text_total_battle_experience_title;
    public Text ui_text_exp_distribution_description;
    public Text ui_text_distribution_page_title;
    /// <summary>
    /// Second set of ring covers, on the split panel. On_Share_Experience shows each one over a
    /// ring whose level is 0.
    /// </summary>
    public Image ui_image_supply_cover2;
    public Image ui_image_attack_cover2;
    public Image ui_image_deffence_cover2;
    /// <summary>
    /// Alarm image near the selection area. Update gives it the same pulsing red as the stage
    /// frame.
    /// </summary>
    public Image ui_image_select_aralm;
    /// <summary>
    /// Purchase-panel covers. While the panel is open, Update shows each one whenever the matching
    /// ring level is above 0.
    /// </summary>
    public Image ui_image_purchase_supply_cover;
    public Image ui_image_purchase_attack_cover;
    public Image ui_image_purchase_defense_cover;
    public Image ui_rescue_enable1;  // 2倍経験値
    public Image ui_rescue_enable2;  // 戦闘時間延長支援
    public Image ui_rescue_enable3;  // アビリティ増加支援
    public Image ui_rescue_enable4;  // ライフ値増加支援
    public Image ui_rescue_disable;  // 項目なし
    public Image ui_image_ads_cover;  // ADS Video Serviceの開始までcover表示
    public Image ui_image_time_ext_cover; // 戦闘時間延長支援 広告視聴ボタン　抑止
    public Image ui_image_ability_ext_cover; // アビリティ増加支援 広告視聴ボタン　抑止
    public Image ui_image_life_ext_cover; // ライフ値増加支援 広告視聴ボタン　抑止
    public Image ui_image_double_exp_cover; // 2倍経験値 広告視聴ボタン　抑止
    /// <summary>
    /// Status line of each ad-panel row, written in the current language by
    /// On_update_Adspanel_display.
    /// </summary>
    public Text ui_text_rescue_status1;
    public Text ui_text_rescue_status2;
    public Text ui_text_rescue_status3;
    public Text ui_text_rescue_status4;
    public Text ui_text_ads_wait_message;
    /// <summary>
    /// Descriptions of the four rescues on the ad panel, replaced with Japanese text when
    /// gamegod_system_language is 1.
    /// </summary>
    public Text ui_text_ads_description1;
    public Text ui_text_ads_description2;
    public Text ui_text_ads_description3;
    public Text ui_text_ads_description4;
    public Text ui_text_ads_title1;
    public Text ui_text_ads_title2;
    /// <summary>
    /// Ring names. The set ending in 2 labels the split panel and the other set labels the main
    /// status area. Both are relabelled for Japanese in Start.
    /// </summary>
    public Text ui_text_leader_title2;
    public Text ui_text_fighter_title2;
    public Text ui_text_support_title2;
    public Text ui_text_attack_title2;
    public Text ui_text_defense_title2;
    public Text ui_text_leader_title;
    public Text ui_text_fighter_title;
    public Text ui_text_support_title;
    public Text ui_text_attack_title;
    public Text ui_text_defense_title;
    public Button ui_button_accept_ads;
    public Button ui_button_no_thanks_ads;
    /// <summary>
    /// Covers the no-thanks option on the retry panel once a stage's battle count passes 20. See
    /// show_next_stage_ads_panel.
    /// </summary>
    public Image ui_image_no_thanks_cover;
    public Image ui_image_next_ads_result_back;
    public Text ui_text_next_stage_ads_title;
    public Text ui_text_next_stage_ads_detail;
    public Text ui_text_next_stage_ads;
    public Text ui_text_stage_no_ads;
    public Text ui_text_next_stage_ads_result;
    public Button ui_button_purchase1; // 指揮官指輪強化
    public Button ui_button_purchase2; // 戦士指輪強化
    public Button ui_button_purchase3; // 指輪経験値
    public Button ui_button_purchase4; // 指輪継承経験
    public Button ui_button_purchase5; // 指輪複数レベル超過経験値
    public Button ui_button_purchase_to_battle; // 購入終了　戦闘場面へ
    /// <summary>
    /// Manual images, one per language. On_menu_display enables the one matching the language, and
    /// On_stroy_and_menu_back turns both off.
    /// </summary>
    public Image ui_image_manual_english;
    public Image ui_image_manual_japanese;
    public Text ui_text_story_title;
    public Text ui_text_story_content_english;
    public Text ui_text_story_content_japanese;
    /// <summary>
    /// Statistics table text, rebuilt by display_gamestatistics whenever the story panel opens.
    /// </summary>
    public Text ui_text_game_statistics;
    public Button ui_button_story_return;
    /// <summary>
    /// Text field on the story screen. On_stroy_and_menu_back compares it with a fixed string
    /// before clearing it.
    /// </summary>
    public InputField ui_inputfield_story_passward;

    //
    // Private variable Section //
    //
    private int leader_expshare_sel;
    /// <summary>
    /// Share selection flags, including leader_expshare_sel above: 1 means the ring takes a share,
    /// 0 means it does not. Start selects leader and fighter plus each optional ring whose level is
    /// above 0.
    /// </summary>
    private int fighter_expshare_sel;
    private int supply_expshare_sel;
    private int attack_expshare_sel;
    private int deffence_expshare_sel;
    /// <summary>
    /// Count of selected rings, used as the divisor of the split. On_Share_Experience recounts it
    /// on every call and forces the leader on when it would be 0, so the divisions never see zero.
    /// </summary>
    private int expshare_number;
    /// <summary>
    /// Per-ring shares computed by On_Share_Experience. On_decision_enter adds them to the rings'
    /// stored experience and then zeroes them.
    /// </summary>
    private int leader_expshare_value;
    private int fighter_expshare_value;
    private int supply_expshare_value;
    private int attack_expshare_value;
    private int deffence_expshare_value;
    private Color color_not_open_stage;
    private Color color_open_stage;
    /// <summary>
    /// Pulsing colours, rebuilt every frame in Update from all_time.
    /// </summary>
    Color color_brink_alpha;
    Color color_brink_alpha2;
    /// <summary>
    /// Cumulative experience threshold, indexed by a ring's current level (0 to 5). Leader and
    /// fighter rings level up when their stored experience reaches the entry; supply, attack and
    /// defence need the entry plus 2000. For example, an attack ring at level 2 needs 2000 + 2000 =
    /// 4000. A level outside 0 to 5 would throw IndexOutOfRangeException wherever the array is
    /// read.
    /// </summary>
    private int[] next_ring_exp_level = new int[6] { 0, 1000, 2000, 3000, 4000, 5000 };
    /// <summary>
    /// Starting local positions of the ten stage covers. initial_display_object_set captures them
    /// before display_set moves any cover, so a cover can be put back exactly.
    /// </summary>
    private Vector3 cover_pos1;
    private Vector3 cover_pos2;
    private Vector3 cover_pos3;
    private Vector3 cover_pos4;
    private Vector3 cover_pos5;
    private Vector3 cover_pos6;
    private Vector3 cover_pos7;
    private Vector3 cover_pos8;
    private Vector3 cover_pos9;
    private Vector3 cover_pos10;
    /// <summary>
    /// Shown position of each panel, captured in Start before the hiding offsets are applied.
    /// Hiding adds a large offset and showing restores these exact values.
    /// </summary>
    private Vector3 ui_experience_panel_position;
    private Vector3 ui_ads_help_panel_position;
    private Vector3 ui_purchase_panel_position;
    private Vector3 ui_next_stage_ads_panel_position;
    private Vector3 ui_story_panel_position;
    /// <summary>
    /// Display flags, 1 meaning open. Update reads the ad and purchase flags every frame to place
    /// those panels. The next-stage flag makes Update poll the ad result for the retry panel.
    /// </summary>
    private int ui_experience_panel_display_enable;
    private int ui_ads_help_panel_display_enable;
    private int ui_purchase_panel_display_enable;
    /// <summary>
    /// Set to 1 when the ad or purchase panel closes. Update consumes it once to redraw the main
    /// layout and move any purchased experience into the split panel.
    /// </summary>
    private int hmi_refresh_request;
    /// <summary>
    /// Stage index and that stage's updated battle count. battle_stage_info_input fills them and
    /// the retry panel displays them.
    /// </summary>
    private int ads_next_stage_select;
    private int ads_next_stage_number_of_battle;
    private int next_stage_ads_panel_display_enable;
    /// <summary>
    /// Seconds since the menu started, summed in Update. It sets the phase of the blinking colours.
    /// </summary>
    private float all_time;
    /// <summary>
    /// First and second AudioSource on this GameObject, in component order. See Start.
    /// </summary>
    private AudioSource sound_fly;
    private AudioSource sound_decision;
    
    /// <summary>
    /// The order of steps matters. The UI is looked up by name first, because GameObject.Find
    /// returns only active objects, so anything later hidden with SetActive(false) must already be
    /// stored. Start then moves the panels away, applies language texts, loads or initialises
    /// progress, and finally draws the main layout and saves.
    /// </summary>
    void Start() {
        // Split-panel objects: battle experience readouts, share toggles and the per-ring current,
        // total and next-level texts.
        ui_text_current_battle_experience = GameObject.Find("Text_current_battle_experience").GetComponent<Text>();
        ui_text_total_battle_experience = GameObject.Find("Text_total_battle_experience").GetComponent<Text>();
        ui_button_share_leader = GameObject.Find("Button_share_leader").GetComponent<Button>();
        ui_button_share_fighter = GameObject.Find("Button_share_fighter").GetComponent<Button>();
        ui_button_share_supply = GameObject.Find("Button_share_supply").GetComponent<Button>();
        ui_button_share_attack = GameObject.Find("Button_share_attack").GetComponent<Button>();
        ui_button_share_deffence = GameObject.Find("Button_share_deffence").GetComponent<Button>();
        ui_text_nextlevel_leader_exp = GameObject.Find("Text_nextlevel_leader_exp").GetComponent<Text>();
        ui_text_nextlevel_fighter_exp = GameObject.Find("Text_nextlevel_fighter_exp").GetComponent<Text>();
        ui_text_nextlevel_supply_exp = GameObject.Find("Text_nextlevel_supply_exp").GetComponent<Text>();
        ui_text_nextlevel_attack_exp = GameObject.Find("Text_nextlevel_attack_exp").GetComponent<Text>();
        ui_text_nextlevel_deffence_exp = GameObject.Find("Text_nextlevel_deffence_exp").GetComponent<Text>();
        ui_text_total_leader_exp = GameObject.Find("Text_total_leader_exp").GetComponent<Text>();
        ui_text_total_fighter_exp = GameObject.Find("Text_total_fighter_exp").GetComponent<Text>();
        ui_text_total_supply_exp = GameObject.Find("Text_total_supply_exp").GetComponent<Text>();
        ui_text_total_attack_exp = GameObject.Find("Text_total_attack_exp").GetComponent<Text>();
        ui_text_total_deffence_exp = GameObject.Find("Text_total_deffence_exp").GetComponent<Text>();
        ui_text_current_leader_exp = GameObject.Find("Text_current_leader_exp").GetComponent<Text>();
        ui_text_current_fighter_exp = GameObject.Find("Text_current_fighter_exp").GetComponent<Text>();
        ui_text_current_supply_exp = GameObject.Find("Text_current_supply_exp").GetComponent<Text>();
        ui_text_current_attack_exp = GameObject.Find("Text_current_attack_exp").GetComponent<Text>();
        ui_text_current_deffence_exp = GameObject.Find("Text_current_deffence_exp").GetComponent<Text>();
        ui_text_ring_title = GameObject.Find("Text_ring_title").GetComponent<Text>();
        ui_selection_title = GameObject.Find("Text_selection_title").GetComponent<Text>();
        ui_text_each_current_exp_title = GameObject.Find("Text_each_current_exp_title").GetComponent<Text>();
        ui_text_each_exp_point = GameObject.Find("Text_each_exp_point").GetComponent<Text>();
        ui_text_next_level_exp = GameObject.Find("Text_next_level_exp").GetComponent<Text>();
        ui_text_current_battle_experience_title = GameObject.Find("Text_current_battle_experience_title").GetComponent<Text>();
        ui_text_total_battle_experience_title = GameObject.Find("Text_total_battle_experience_title").GetComponent<Text>();
        ui_text_exp_distribution_description = GameObject.Find("Text_exp_distribution_description").GetComponent<Text>();
        ui_text_distribution_page_title = GameObject.Find("Text_exp_distribution_page_title").GetComponent<Text>();
        // Template images whose sprites On_Share_Experience reads to mark selected and unselected
        // toggles.
        ui_image_selected = GameObject.Find("Image_selected").GetComponent<Image>();
        ui_image_not_select = GameObject.Find("Image_not_select").GetComponent<Image>();
        ui_image_supply_cover2 = GameObject.Find("ring_supply_cover2").GetComponent<Image>();
        ui_image_attack_cover2 = GameObject.Find("ring_attack_cover2").GetComponent<Image>();
        ui_image_deffence_cover2 = GameObject.Find("ring_deffence_cover2").GetComponent<Image>();
        ui_image_purchase_supply_cover = GameObject.Find("Image_purchase_supply_cover").GetComponent<Image>();
        ui_image_purchase_attack_cover = GameObject.Find("Image_purchase_attack_cover").GetComponent<Image>();
        ui_image_purchase_defense_cover = GameObject.Find("Image_purchase_defense_cover").GetComponent<Image>();
        ui_image_select_aralm = GameObject.Find("Image_select_aralm").GetComponent<Image>();
        // Ring Layout completion 19/11/2017
        ui_experience_panel_display_enable = 0;
        ui_ads_help_panel_display_enable = 0;
        ui_purchase_panel_display_enable = 0;
        next_stage_ads_panel_display_enable = 0;
        // All four display flags start at 0, so every panel opens hidden no matter how the
        // previous visit ended.
        g_ui_experience_panel = GameObject.Find("ui_experience_panel");
        g_ui_ads_help_panel = GameObject.Find("Ads_help_Panel");
        g_ui_purchase_panel = GameObject.Find("Purchase_Panel");
        g_ui_next_stage_ads_panel = GameObject.Find("next_stage_ads_panel");
        g_ui_story_panel = GameObject.Find("story_panel");
        // Store Each Layout Relative Potision to Absolute Potition
        ui_experience_panel_position = g_ui_experience_panel.transform.localPosition;
       
        // Each shown position must be read before the hiding offsets further down are added,
        // because every later show restores exactly these values.
        ui_ads_help_panel_position = g_ui_ads_help_panel.transform.localPosition;
        ui_purchase_panel_position = g_ui_purchase_panel.transform.localPosition;
        ui_next_stage_ads_panel_position = g_ui_next_stage_ads_panel.transform.localPosition;
        ui_story_panel_position = g_ui_story_panel.transform.localPosition;
        // ADS Rescue Image Object
        ui_rescue_enable1 = GameObject.Find("Image_rescue_enable1").GetComponent<Image>();
        ui_rescue_enable2 = GameObject.Find("Image_rescue_enable2").GetComponent<Image>();
        ui_rescue_enable3 = GameObject.Find("Image_rescue_enable3").GetComponent<Image>();
        ui_rescue_enable4 = GameObject.Find("Image_rescue_enable4").GetComponent<Image>();
        ui_rescue_disable = GameObject.Find("Image_rescue_disable").GetComponent<Image>();
        // The enabled and disabled sprites are read from these images before
        // On_update_Adspanel_display starts swapping sprites on ui_rescue_enable1. Reading them
        // later could pick up an already swapped sprite.
        ui_sprite_rescue_enabled = ui_rescue_enable1.sprite;
        ui_sprite_rescue_disabled = ui_rescue_disable.sprite;

        ui_text_ads_title1 = GameObject.Find("Text_ads_title1").GetComponent<Text>();
        ui_text_ads_title2 = GameObject.Find("Text_ads_title2").GetComponent<Text>();
        // Covers over the four watch-ad buttons. On_update_Adspanel_display enables a cover once
        // that rescue is owned and disables it otherwise.
        ui_image_time_ext_cover= GameObject.Find("Image_time_ext_cover").GetComponent<Image>();     
        ui_image_ability_ext_cover= GameObject.Find("Image_ability_ext_cover").GetComponent<Image>();
        ui_image_life_ext_cover= GameObject.Find("Image_life_ext_cover").GetComponent<Image>();
        ui_image_double_exp_cover= GameObject.Find("Image_double_exp_cover").GetComponent<Image>();
        // Shown together with a message when an ad is not ready, is skipped or fails.
        // On_ads_panel_display hides it and clears the message each time the panel opens.
        ui_image_ads_cover = GameObject.Find("Image_ads_cover").GetComponent<Image>();
        ui_text_ads_wait_message = GameObject.Find("Text_ads_wait_message").GetComponent<Text>();

        ui_text_ads_description1 = GameObject.Find("Text_description1").GetComponent<Text>();
        ui_text_ads_description2 = GameObject.Find("Text_description2").GetComponent<Text>();
        ui_text_ads_description3 = GameObject.Find("Text_description3").GetComponent<Text>();
        ui_text_ads_description4 = GameObject.Find("Text_description4").GetComponent<Text>();
        ui_text_rescue_status1 = GameObject.Find("Text_rescue_status1").GetComponent<Text>(); 
        ui_text_rescue_status2 = GameObject.Find("Text_rescue_status2").GetComponent<Text>(); 
        ui_text_rescue_status3 = GameObject.Find("Text_rescue_status3").GetComponent<Text>(); 
        ui_text_rescue_status4 = GameObject.Find("Text_rescue_status4").GetComponent<Text>(); 
        ui_image_rescue_small1 = GameObject.Find("Image_rescue_small1").GetComponent<Image>();
        ui_image_rescue_small2 = GameObject.Find("Image_rescue_small2").GetComponent<Image>();
        ui_image_rescue_small3 = GameObject.Find("Image_rescue_small3").GetComponent<Image>();
        ui_image_rescue_small4 = GameObject.Find("Image_rescue_small4").GetComponent<Image>();


        // PURCHASE Layout
        ui_button_purchase1 = GameObject.Find("Button_Purchase1").GetComponent<Button>();
        // Purchase-panel buttons. The Japanese branch below relabels the child Text object of each
        // one by finding the button again by name.
        ui_button_purchase2 = GameObject.Find("Button_Purchase2").GetComponent<Button>();
        ui_button_purchase3 = GameObject.Find("Button_Purchase3").GetComponent<Button>();
        ui_button_purchase4 = GameObject.Find("Button_Purchase4").GetComponent<Button>();
        ui_button_purchase5 = GameObject.Find("Button_Purchase5").GetComponent<Button>();
        ui_button_purchase_to_battle = GameObject.Find("Button_back_to_battle").GetComponent<Button>();
        ui_text_life_title = GameObject.Find("Text_life_title").GetComponent<Text>();
        ui_text_ability_title = GameObject.Find("Text_ability_title").GetComponent<Text>();
        ui_text_exp_title = GameObject.Find("Text_exp_title").GetComponent<Text>();
        ui_text_leader_title = GameObject.Find("Text_leader_title").GetComponent<Text>();
        ui_text_fighter_title = GameObject.Find("Text_fighter_title").GetComponent<Text>();
        ui_text_support_title = GameObject.Find("Text_supply_title").GetComponent<Text>();
        ui_text_attack_title = GameObject.Find("Text_attack_title").GetComponent<Text>();
        ui_text_defense_title = GameObject.Find("Text_defense_title").GetComponent<Text>();
        ui_text_leader_title2 = GameObject.Find("Text_leader_title2").GetComponent<Text>();
        ui_text_fighter_title2 = GameObject.Find("Text_fighter_title2").GetComponent<Text>();
        ui_text_support_title2 = GameObject.Find("Text_supply_title2").GetComponent<Text>();
        ui_text_attack_title2 = GameObject.Find("Text_attack_title2").GetComponent<Text>();
        ui_text_defense_title2 = GameObject.Find("Text_defense_title2").GetComponent<Text>();
        // Stage Advance
        ui_image_no_thanks_cover = GameObject.Find("Image_no_thanks_cover").GetComponent<Image>();
        // Retry-panel widgets. show_next_stage_ads_panel fills the detail text, and Update writes
        // the result text and shows its background.
        ui_image_next_ads_result_back = GameObject.Find("Image_next_ads_result_back").GetComponent<Image>();
        ui_text_next_stage_ads_title = GameObject.Find("Text_next_stage_ads_title").GetComponent<Text>();
        ui_text_next_stage_ads_detail = GameObject.Find("Text_next_stage_ads_detail").GetComponent<Text>();
        ui_text_next_stage_ads = GameObject.Find("Text_next_stage_ads").GetComponent<Text>();
        ui_text_stage_no_ads = GameObject.Find("Text_next_stage_no_ads").GetComponent<Text>();
        ui_text_next_stage_ads_result = GameObject.Find("Text_next_stage_ads_result").GetComponent<Text>();
        // Story Layout
        ui_button_story_return = GameObject.Find("Button_story_return").GetComponent<Button>();
        // The story return button was found just above while still active. Start deactivates it
        // further down, after the Japanese block, which also finds it by name to relabel it.
        // On_story_display and On_menu_display show it again.
        ui_image_manual_english = GameObject.Find("Image_manual_english").GetComponent<Image>();
        ui_image_manual_japanese = GameObject.Find("Image_manual_japanese").GetComponent<Image>();
        ui_text_story_title = GameObject.Find("Text_story_title").GetComponent<Text>();
        ui_text_story_content_english = GameObject.Find("Text_story_content_english").GetComponent<Text>();
        ui_text_story_content_japanese = GameObject.Find("Text_story_content_japanese").GetComponent<Text>();
        ui_text_game_statistics = GameObject.Find("Text_game_statistics").GetComponent<Text>();
        ui_inputfield_story_passward = GameObject.Find("story_InputField").GetComponent<InputField>();

        // for DEBUG
        ui_button_main_exit = GameObject.Find("exit").GetComponent<Button>();
        // The debug buttons are stored here while still active. On_stroy_and_menu_back reactivates
        // them through these references, which GameObject.Find could no longer do once they are
        // hidden.
        ui_button_main_parameter_clear = GameObject.Find("parameter_clear").GetComponent<Button>();
        ui_button_debug_leader = GameObject.Find("debug_leader").GetComponent<Button>();
        ui_button_debug_fighter = GameObject.Find("debug_fighter").GetComponent<Button>();
        ui_button_debug_supply = GameObject.Find("debug_supply").GetComponent<Button>();
        ui_button_debug_attack = GameObject.Find("debug_attack").GetComponent<Button>();
        ui_button_debug_defense = GameObject.Find("debug_deffence").GetComponent<Button>();

        // Development Debug Mode Only
        if(game_manager.gamegod_game_mode != 5)
        {
            // Any game mode other than 5 hides the debug buttons. On_stroy_and_menu_back can
            // switch the mode to 5 at runtime.
            ui_button_main_exit.gameObject.SetActive(false);
            ui_button_main_parameter_clear.gameObject.SetActive(false);
            ui_button_debug_leader.gameObject.SetActive(false);
            ui_button_debug_fighter.gameObject.SetActive(false);
            ui_button_debug_supply.gameObject.SetActive(false);
            ui_button_debug_attack.gameObject.SetActive(false);
            ui_button_debug_defense.gameObject.SetActive(false);
        }
        // Eliminate Other Parts 
        g_ui_experience_panel.transform.localPosition = ui_experience_panel_position + new Vector3(-10000, -10000, 0);
        // Start hides panels by shifting them 10000 units left and down. Update hides the ad and
        // purchase panels with a 10000-unit shift to the right instead. Either way the panel is
        // far from its shown position.
        g_ui_ads_help_panel.transform.localPosition = ui_ads_help_panel_position + new Vector3(-10000, -10000, 0);
        g_ui_purchase_panel.transform.localPosition = ui_purchase_panel_position + new Vector3(-10000, -10000, 0);

        g_ui_next_stage_ads_panel.transform.localPosition = ui_next_stage_ads_panel_position + new Vector3(-10000, -10000, 0);
        g_ui_story_panel.transform.localPosition = ui_story_panel_position + new Vector3(-10000, -10000, 0);

        // all_time restarts at 0, so the blink begins at full alpha: 0.5·cos(0)+0.5 = 1.
        hmi_refresh_request = 0;
        all_time = 0;

        // The default split selects leader and fighter, giving a count of 2. The three lines below
        // add each optional ring with a level above 0, read from game_manager as it stands before
        // the load step. For example, supply 0, attack 1 and defence 2 select attack and defence
        // and give expshare_number 4.
        leader_expshare_sel = 1;
        fighter_expshare_sel = 1;
        supply_expshare_sel = 0;
        attack_expshare_sel = 0;
        deffence_expshare_sel = 0;
        expshare_number = 2;
        color_not_open_stage = new Color(74f, 69f, 69f, 195f);
        color_open_stage = new Color(74f, 69f, 69f, 0f);
        color_brink_alpha = new Color(255f, 255f, 255f, 255f);

        // Each owned optional ring is selected and counted. On_Share_Experience recounts later, so
        // this count only seeds the first view.
        if (game_manager.gamegod_my_ring_supply>0) { supply_expshare_sel=1;expshare_number++;}
        if (game_manager.gamegod_my_ring_attack>0) { attack_expshare_sel=1;expshare_number++;}
        if (game_manager.gamegod_my_ring_deffence>0) { deffence_expshare_sel=1;expshare_number++;}

        /* English Message Setting */
        ui_text_story_content_english.enabled = true;
        // The story body and manual images are toggled here. Labels stay as authored in the scene
        // unless the Japanese branch below replaces them.
        ui_text_story_content_japanese.enabled = false;
        ui_image_manual_english.enabled = false;
        ui_image_manual_japanese.enabled = false;

        // Language 1 selects Japanese, and every other value keeps the scene's English labels.
        // Many labels are reached as a child named Text, or Text_back_ads, under a button found by
        // name, so those child names must stay as written.
        if (game_manager.gamegod_system_language == 1)
        {
            /* Japanese Message Setting */
            (GameObject.Find("Button_Purchase1").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "購入";
            (GameObject.Find("Button_Purchase2").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "購入";
            (GameObject.Find("Button_Purchase3").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "購入";
            (GameObject.Find("Button_Purchase4").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "購入";
            (GameObject.Find("Button_Purchase5").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "購入";
            (GameObject.Find("Button_back_to_battle").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "メインメニューへ戻る";
            ui_text_ads_description1.text = "獲得戦闘経験値２倍\n(戦士経験値のみ)";
            ui_text_ads_description2.text = "戦闘時間延長支援";
            ui_text_ads_description3.text = "アビリティ増加支援";
            ui_text_ads_description4.text = "ライフ値増加支援";
            ui_text_ads_wait_message.text = "ビデオ広告環境準備中";
            (GameObject.Find("Button_double_experience").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "広告ビデオ\n視聴";
            (GameObject.Find("Button_time_extention").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "広告ビデオ\n視聴";
            (GameObject.Find("Button_ability_extention").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "広告ビデオ\n視聴";
            (GameObject.Find("Button_life_extention").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "広告ビデオ\n視聴";
            (GameObject.Find("Button_back_to_battle_ads").transform.FindChild("Text_back_ads")).gameObject.GetComponent<Text>().text = "メインメニューへ戻る";
            ui_text_ads_title1.text = "広告ビデオ視聴による緊急支援能力獲得";
            ui_text_ads_title2.text = "（最後までビデオを見て頂くことで緊急支援能力を獲得できます）";
            ui_text_leader_title2.text = "指揮指輪";
            ui_text_fighter_title2.text = "戦士指輪";
            ui_text_support_title2.text = "支援指輪";
            ui_text_attack_title2.text = "攻撃指輪";
            ui_text_defense_title2.text = "防御指輪";

            /* Experience Distrinbution */
            ui_text_ring_title.text = "魔法指輪";
            ui_selection_title.text = "配分選択";
            ui_text_each_current_exp_title.text = "配分経験値";
            ui_text_each_exp_point.text = "指輪経験値";
            ui_text_next_level_exp.text = "次レベル必要経験値";
            ui_text_current_battle_experience_title.text = "今回獲得経験値";
            ui_text_total_battle_experience_title.text = "総計経験値";
            ui_text_exp_distribution_description.text = "選択/非選択によって獲得経験値を希望に応じて配分できます。";
            ui_text_distribution_page_title.text = "獲得経験値配分決定";
            (GameObject.Find("Button_enter").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "経験値配分決定";
            (GameObject.Find("Button_manual").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "操作方法";
            (GameObject.Find("Button_description").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "物語";
            ui_text_life_title.text = "ライフ値";
            ui_text_ability_title.text = "アビリティ値";
            ui_text_exp_title.text = "戦闘経験値";
            ui_text_leader_title.text = "指揮指輪";
            ui_text_fighter_title.text = "戦士指輪";
            ui_text_support_title.text = "支援指輪";
            ui_text_attack_title.text = "攻撃指輪";
            ui_text_defense_title.text = "防御指輪";
            (GameObject.Find("Button_Purchase").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "指輪/経験値\n購入ページ";
            (GameObject.Find("Button_Ads").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "緊急支援能力獲得\n広告ビデオ視聴";
            // Stage Advance
            ui_text_next_stage_ads_title.text = "過去戦場への再挑戦";
            // The xx markers are replaced by show_next_stage_ads_panel before this panel is first
            // shown.
            ui_text_next_stage_ads_detail.text = "戦場： xx   \nこの戦場での戦闘回数： xx";
            ui_text_next_stage_ads.text = "広告ビデオ視聴により以下の特典が獲得されます\n・指揮官防御力70%アップ   \n・戦士防御力70%アップ   \n・指揮官移動速度30%アップ  ";
            // The battle count in this message corresponds to the > 20 check in
            // show_next_stage_ads_panel that covers the no-thanks option.
            ui_text_stage_no_ads.text = "広告ビデオは見ません。\n・同じ戦場で20回までは広告ビデオ視聴無しで\n過去戦場再挑戦が可能です。";
            (GameObject.Find("Button_accept_ads").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "広告ビデオ視聴して\n過去戦場再挑戦";
            (GameObject.Find("Button_no_thanks_ads").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "広告見ずに\n過去戦場再挑戦";
            // Story Layout
            ui_text_story_title.text = "指輪戦闘空間物語";
            // The Japanese story body replaces the English one, which was enabled above.
            ui_text_story_content_english.enabled = false;
            ui_text_story_content_japanese.enabled = true;
            (GameObject.Find("Button_story_return").transform.FindChild("Text")).gameObject.GetComponent<Text>().text = "戻る";
        }
        // Disable Story Return Button
        ui_button_story_return.gameObject.SetActive(false);                 
      
        // This needs at least two AudioSource components on this GameObject. With fewer, reading
        // sounds[1] throws IndexOutOfRangeException.
        AudioSource[] sounds = GetComponents<AudioSource>();
        sound_fly = sounds[0];
        sound_decision = sounds[1];
        //
        // Process Common Way to All Ring Stages
        //

        // Step 1 : initial value setting judgement
        if (game_manager.gamegod_start_mode != 2)
        {
            // Step 1 : File Exist --> Load Data from Sorage and over write Class member currently
            if (OnParameterLoad() == 1) 
            {
                // show existed data as player status
                game_manager.gamegod_start_mode = 1;
                if (game_manager.gamegod_my_ring_attack == 0)
                {
                    game_manager.gamegod_my_ring_attack = 1;
                }
            }
            else
            {
                // Step 2 : Initial Value setting for Game Start and save into Storage
                game_manager.gamegod_highest_stage = 0;
                game_manager.gamegod_start_mode = 0;
                game_manager.gamegod_current_stage = 0;
                game_manager.gamegod_next_stage = 0;
                game_manager.gamegod_my_life_max = 1000;
                game_manager.gamegod_my_ability_max = 0;
                game_manager.gamegod_my_experience = 0;
                game_manager.gamegod_my_ring_leader = 1;
                game_manager.gamegod_my_ring_fighter = 1;
                game_manager.gamegod_my_ring_supply = 0;
                game_manager.gamegod_my_ring_attack = 1;
                game_manager.gamegod_my_ring_deffence = 0;
                game_manager.gamegod_current_battle_experience = 0;
                game_manager.gamegod_current_battle_result = 0;
                // The prior experience is read from key 4 even though the save check failed, so it
                // survives a reset of keys 0 and 99. PlayerPrefs.GetInt returns 0 when the key is
                // absent.
                game_manager.gamegod_my_prior_experience = PlayerPrefs.GetInt("4");
                game_manager.gamegod_leader_experience = 0;
                game_manager.gamegod_fighter_experience = 0;
                game_manager.gamegod_supply_experience = 0;
                game_manager.gamegod_attack_experience = 0;
                game_manager.gamegod_deffence_experience = 0;
                game_manager.gamegod_number_of_battle = 0;
                game_manager.gamegod_number_of_battle_stage0 = 0;
                game_manager.gamegod_number_of_battle_stage1 = 0;
                game_manager.gamegod_number_of_battle_stage2 = 0;
                game_manager.gamegod_number_of_battle_stage3 = 0;
                game_manager.gamegod_number_of_battle_stage4 = 0;
                game_manager.gamegod_number_of_battle_stage5 = 0;
                game_manager.gamegod_number_of_battle_stage6 = 0;
                game_manager.gamegod_number_of_battle_stage7 = 0;
                game_manager.gamegod_number_of_battle_stage8 = 0;
                game_manager.gamegod_number_of_battle_stage9 = 0;
                game_manager.gamegod_number_of_win = 0;
                game_manager.gamegod_number_of_win_stage0 = 0;
                game_manager.gamegod_number_of_win_stage1 = 0;
                game_manager.gamegod_number_of_win_stage2 = 0;
                game_manager.gamegod_number_of_win_stage3 = 0;
                game_manager.gamegod_number_of_win_stage4 = 0;
                game_manager.gamegod_number_of_win_stage5 = 0;
                game_manager.gamegod_number_of_win_stage6 = 0;
                game_manager.gamegod_number_of_win_stage7 = 0;
                game_manager.gamegod_number_of_win_stage8 = 0;
                game_manager.gamegod_number_of_win_stage9 = 0;
                game_manager.gamegod_time_rescue_enable = 0;
                game_manager.gamegod_ability_rescue_enable = 0;
                game_manager.gamegod_life_rescue_enable = 0;
                game_manager.gamegod_double_exp_rescue = 0;
                // Neutral retry multiplier. battle_stage_info_input also resets it to 1.0 before
                // every battle.
                game_manager.gamegod_ads_nextstage_enhance = 1.0f;
            }
   
        }
        else
        {
            // Step 3 : Battle clear returned steady status _ for Display Results
            // Step 4 : Show up Experience Distribution scene
            if (game_manager.gamegod_current_battle_result != 0 &&
                game_manager.gamegod_current_battle_experience != 0)
            {
                // The split panel opens only when the battle left both a nonzero result and
                // nonzero experience. On_Share_Experience can run before
                // initial_display_object_set because it touches only split-panel objects found
                // earlier.
                g_ui_experience_panel.transform.localPosition = ui_experience_panel_position;
                ui_text_current_battle_experience.text = game_manager.gamegod_current_battle_experience.ToString();
                ui_text_total_battle_experience.text = game_manager.gamegod_my_experience.ToString();
                On_Share_Experience();
            }
        }
        
        // Step 5 : Initial state Onparameter setting
        game_manager.gamegod_current_stage = game_manager.gamegod_next_stage;
        // The stage chosen for next becomes current, and highest_stage only grows. For example,
        // highest 3 with next 4 gives current 4 and highest 4, while next 2 leaves highest at 3.
        if (game_manager.gamegod_current_stage > game_manager.gamegod_highest_stage)
        {
            game_manager.gamegod_highest_stage = game_manager.gamegod_current_stage;
        }
        //
        // Process Display result updating 
        // 
        ui_text_lifemax = GameObject.Find("Text_life_point").GetComponent<Text>();
        // Found here, after the load or initialise step, and written immediately. display_set
        // rewrites the same texts.
        ui_text_abilitymax = GameObject.Find("Text_ability_point").GetComponent<Text>();
        ui_text_experience = GameObject.Find("Text_experience_point").GetComponent<Text>();
        
        ui_text_lifemax.text = game_manager.gamegod_my_life_max.ToString("F0");
        ui_text_abilitymax.text = game_manager.gamegod_my_ability_max.ToString("F0");
        ui_text_experience.text = game_manager.gamegod_my_experience.ToString("F0");

        // This must run before display_set, which reads the lamp, cover and frame references and
        // the cover_pos values filled here.
        initial_display_object_set();
        display_set();
        // Every menu entry saves, writing either the fresh defaults or the updated progress and
        // advancing the save check counter.
        OnParameterSave();

    }
    /// <summary>
    /// Each frame: pulse the highlight colours, poll the ad status for the retry and ad panels,
    /// place the ad and purchase panels from their flags, and consume a one-shot refresh request.
    /// </summary>
    void Update()
    {
        all_time += Time.deltaTime;
        // Alpha follows 0.5·cos(5.8t)+0.5 and runs between 0 and 1 about every 1.08 s (2π/5.8).
        // The second colour uses 0.2·cos(5.8t)+0.8, so it stays between 0.6 and 1.0 and the text
        // never fully fades.
        color_brink_alpha = new Color(1.0f, 0f, 0f, 0.5f * Mathf.Cos(all_time * 5.8f) + 0.5f);
        color_brink_alpha2 = new Color(1.0f, 0f, 0f, 0.2f * Mathf.Cos(all_time * 5.8f) + 0.8f);
        // Both the stage frame and the alarm image take the fully fading colour; the two texts
        // take the milder one.
        ui_image_stage_select_rect.color = color_brink_alpha;
        ui_image_select_aralm.color = color_brink_alpha;
        ui_selection_title.color = color_brink_alpha2;
        ui_text_exp_distribution_description.color = color_brink_alpha2;

        if(game_manager.gamegod_start_mode == 2){
            ui_image_select_aralm.color = color_brink_alpha;
        }

        // Display command about ADS Advance for Next Stage
        if(next_stage_ads_panel_display_enable == 1 )
        {
            // Polled only while the retry panel is open. The value is the status last set on the
            // ad panel's Ads_video_control component.
            int ads_play_status = g_ui_ads_help_panel.GetComponent<Ads_video_control>().current_ads_status;
            // Statuses 2, 4 and 5 show a failure line and status 3 shows a success line. Each of
            // them plays the click, saves and loads battle_scene_0, so every reported result ends
            // in the battle. Statuses 0 and 1 change nothing this frame.
            switch(ads_play_status)
            {
                case 0:// Ads not execited yet
                    break;
                case 1: // Ads failed to reply control command
                    ads_play_status = 0;
                    break;
                case 2: // Ads Service not Ready
                    if (game_manager.gamegod_system_language == 1)
                    {
                        ui_text_next_stage_ads_result.text = "失敗：特典無しで \n 再戦闘開始します";
                    }
                    else
                    {
                        ui_text_next_stage_ads_result.text = "FAILED! \n Fight without Privileges.";

                    }
                    // The result line and its background are enabled just before the scene load is
                    // requested.
                    ui_image_next_ads_result_back.enabled = true;
                    ads_play_status = 0;
                    sound_decision.PlayOneShot(sound_decision.clip);
                    OnParameterSave();
                    Application.LoadLevel("battle_scene_0");
                    break;
                case 3: // ADS Successfully completed
                    if (game_manager.gamegod_system_language == 1)
                    {
                        ui_text_next_stage_ads_result.text = "成功：特典付きで \n 再戦闘開始します";
                    }
                    else
                    {
                        ui_text_next_stage_ads_result.text = "SUCCEEDED! \n Fight with Privileges!";

                    }
                    ui_image_next_ads_result_back.enabled = true;
                    ads_play_status = 0;
                    sound_decision.PlayOneShot(sound_decision.clip);
                    OnParameterSave();
                    Application.LoadLevel("battle_scene_0");
                    break;
                case 4: // ADS Successfully completed but reward denied
                    if (game_manager.gamegod_system_language == 1)
                    {
                        ui_text_next_stage_ads_result.text = "失敗：特典無しで \n 再戦闘開始します";
                    }
                    else
                    {
                        ui_text_next_stage_ads_result.text = "FAILED! \n Fight without Privileges.";

                    }
                    ui_image_next_ads_result_back.enabled = true;
                    ads_play_status = 0;
                    sound_decision.PlayOneShot(sound_decision.clip);
                    OnParameterSave();
                    Application.LoadLevel("battle_scene_0");
                    break;
                case 5: // ADS Service fail to play
                  
                    if (game_manager.gamegod_system_language == 1)
                    {
                        ui_text_next_stage_ads_result.text = "失敗：特典無しで \n 再戦闘開始します";
                    }
                    else
                    {
                        ui_text_next_stage_ads_result.text = "FAILED! \n Fight without Privileges.";

                    }
                    ui_image_next_ads_result_back.enabled = true;
                    ads_play_status = 0;
                    sound_decision.PlayOneShot(sound_decision.clip);
                    OnParameterSave();
                    Application.LoadLevel("battle_scene_0");
                    break;
                default:
                    break;
               }
        }
        // Display Ads help panel
        if(ui_ads_help_panel_display_enable==1)
        {
            // While open, the panel is put at its shown position on every frame.
            g_ui_ads_help_panel.transform.localPosition = ui_ads_help_panel_position;
            ref int ads_status = ref g_ui_ads_help_panel.GetComponent<Ads_video_control>().current_ads_status; // ref: "ads_status=0" below takes the reply, so a retry panel opened later does not act on it
            // Unready, skipped and failed ads show the cover with a message in the current
            // language. Statuses 1 and 3 are only acknowledged by writing 0 back.
            switch(ads_status)
            {
                case 0:// Ads not execited yet
                    break;
                case 1: // Ads Service Initialize End
                    ads_status=0;
                    break;
                case 2: // Ads Service not Ready
                    ui_image_ads_cover.enabled = true;
                    if (game_manager.gamegod_system_language == 1)
                    {
                        ui_text_ads_wait_message.text = "広告ビデオサービスが停止中 \n 後ほど再試行願います";
                    }
                    else
                    {
                        ui_text_ads_wait_message.text = "Ads Function is not Ready. \n Please Retry Later";
                    }
                    ads_status=0;
                    break;
                case 3: // ADS Service Ready and Performance successfully
                    ads_status=0;
                    break;
                case 4: // rescue will be done but player skip ads video
                    ui_image_ads_cover.enabled = true;
                    if (game_manager.gamegod_system_language == 1)
                    {
                        ui_text_ads_wait_message.text = "広告ビデオが中断されました。 \n 緊急支援能力を獲得できません";
                    }
                    else
                    {
                        ui_text_ads_wait_message.text = "Video Play was skipped. \n You cannot get Rescue Ability";
                    }
                    ads_status=0;
                    break;
                case 5: // ADS Service fail to play
                    ui_image_ads_cover.enabled = true;
                    if (game_manager.gamegod_system_language == 1)
                    {
                        ui_text_ads_wait_message.text = "広告ビデオ再生に失敗しました \n 後ほど再試行願います";
                    }
                    else
                    {
                        ui_text_ads_wait_message.text = "Video Play was failed. \n Please Retry Later";
                    }
                    ads_status=0;
                    break;
                default:
                    break;
            }
            On_update_Adspanel_display();
        }
        else
        {
            // A closed ad panel sits 10000 units to the right of its shown position.
            g_ui_ads_help_panel.transform.localPosition = ui_ads_help_panel_position + new Vector3(10000,0,0);
        }
        // Display Purchase panel
        if(ui_purchase_panel_display_enable==1)
        {
            // Open Panel
            g_ui_purchase_panel.transform.localPosition = ui_purchase_panel_position;

            // Apply to Layout Cover
            if(game_manager.gamegod_my_ring_supply > 0 )
            {
                // While the panel is open, these covers are re-evaluated every frame, so a ring
                // level change appears without reopening it.
                ui_image_purchase_supply_cover.enabled = true;
            }
            else
            {
                ui_image_purchase_supply_cover.enabled = false;
            }
            if(game_manager.gamegod_my_ring_attack > 0 )
            {
                ui_image_purchase_attack_cover.enabled = true;
            }
            else
            {
                ui_image_purchase_attack_cover.enabled = false;
            }
            if(game_manager.gamegod_my_ring_deffence > 0 )
            {
                ui_image_purchase_defense_cover.enabled = true;
            }
            else
            {
                ui_image_purchase_defense_cover.enabled = false;
            }
        }
        else
        {
            // Close Panel
            g_ui_purchase_panel.transform.localPosition = ui_purchase_panel_position + new Vector3(10000,0,0);
        }
        // refresh display in case of experience puchase
        if(hmi_refresh_request == 1)
        {
            // Consumed once. display_set redraws lamps and rescue icons. If experience was
            // purchased, each owned optional ring is reselected, the split panel reopens and the
            // purchase is added to the pending battle experience. For example, 500 purchased on
            // top of 0 pending gives 500 to split.
            hmi_refresh_request = 0;
            display_set();
            if(game_manager.gamegod_purchase_experience > 0)
            {
                Debug.Log("Buy Experience");
                if(game_manager.gamegod_my_ring_supply > 0){supply_expshare_sel = 1;}
                if(game_manager.gamegod_my_ring_attack > 0){attack_expshare_sel = 1;}
                if(game_manager.gamegod_my_ring_deffence > 0){deffence_expshare_sel = 1;}

                g_ui_experience_panel.transform.localPosition = ui_experience_panel_position;
                // The purchase is added and zeroed in the same step, so a later refresh cannot add
                // it twice.
                game_manager.gamegod_current_battle_experience += game_manager.gamegod_purchase_experience;
                game_manager.gamegod_purchase_experience = 0;
                ui_text_current_battle_experience.text = game_manager.gamegod_current_battle_experience.ToString();
                ui_text_total_battle_experience.text = game_manager.gamegod_my_experience.ToString();

                On_update_share_experience();
            }            
        }
    }
    // Added on 10/24/2017
    private void initial_display_object_set(){
        // Finds the stage frame, the three ring covers, the 25 lamps, the 10 stage buttons and
        // their covers, and records each cover's current position in cover_pos1 to cover_pos10. It
        // must run once before display_set. Running it again after covers have moved would record
        // the moved positions as home.
        ui_image_stage_select_rect = GameObject.Find("stage_select_rect").GetComponent<Image>();
        ui_image_ring_supply_cover = GameObject.Find("ring_supply_cover").GetComponent<Image>();
        ui_image_ring_attack_cover = GameObject.Find("ring_attack_cover").GetComponent<Image>();
        ui_image_ring_deffence_cover = GameObject.Find("ring_deffence_cover").GetComponent<Image>();
        ui_image_lamp_0_0 = GameObject.Find("lamp_0_0").GetComponent<Image>();
        ui_image_lamp_0_1 = GameObject.Find("lamp_0_1").GetComponent<Image>();
        ui_image_lamp_0_2 = GameObject.Find("lamp_0_2").GetComponent<Image>();
        ui_image_lamp_0_3 = GameObject.Find("lamp_0_3").GetComponent<Image>();
        ui_image_lamp_0_4 = GameObject.Find("lamp_0_4").GetComponent<Image>();
        ui_image_lamp_1_0 = GameObject.Find("lamp_1_0").GetComponent<Image>();
        ui_image_lamp_1_1 = GameObject.Find("lamp_1_1").GetComponent<Image>();
        ui_image_lamp_1_2 = GameObject.Find("lamp_1_2").GetComponent<Image>();
        ui_image_lamp_1_3 = GameObject.Find("lamp_1_3").GetComponent<Image>();
        ui_image_lamp_1_4 = GameObject.Find("lamp_1_4").GetComponent<Image>();
        ui_image_lamp_2_0 = GameObject.Find("lamp_2_0").GetComponent<Image>();
        ui_image_lamp_2_1 = GameObject.Find("lamp_2_1").GetComponent<Image>();
        ui_image_lamp_2_2 = GameObject.Find("lamp_2_2").GetComponent<Image>();
        ui_image_lamp_2_3 = GameObject.Find("lamp_2_3").GetComponent<Image>();
        ui_image_lamp_2_4 = GameObject.Find("lamp_2_4").GetComponent<Image>();
        ui_image_lamp_3_0 = GameObject.Find("lamp_3_0").GetComponent<Image>();
        ui_image_lamp_3_1 = GameObject.Find("lamp_3_1").GetComponent<Image>();
        ui_image_lamp_3_2 = GameObject.Find("lamp_3_2").GetComponent<Image>();
        ui_image_lamp_3_3 = GameObject.Find("lamp_3_3").GetComponent<Image>();
        ui_image_lamp_3_4 = GameObject.Find("lamp_3_4").GetComponent<Image>();
        ui_image_lamp_4_0 = GameObject.Find("lamp_4_0").GetComponent<Image>();
        ui_image_lamp_4_1 = GameObject.Find("lamp_4_1").GetComponent<Image>();
        ui_image_lamp_4_2 = GameObject.Find("lamp_4_2").GetComponent<Image>();
        ui_image_lamp_4_3 = GameObject.Find("lamp_4_3").GetComponent<Image>();
        ui_image_lamp_4_4 = GameObject.Find("lamp_4_4").GetComponent<Image>();
        ui_button_stage1 = GameObject.Find("Button1").GetComponent<Button>();
        ui_button_stage2 =  GameObject.Find("Button2").GetComponent<Button>();
        ui_button_stage3 = GameObject.Find("Button3").GetComponent<Button>();
        ui_button_stage4 = GameObject.Find("Button4").GetComponent<Button>();
        ui_button_stage5 = GameObject.Find("Button5").GetComponent<Button>();
        ui_button_stage6 = GameObject.Find("Button6").GetComponent<Button>();
        ui_button_stage7 = GameObject.Find("Button7").GetComponent<Button>();
        ui_button_stage8 = GameObject.Find("Button8").GetComponent<Button>();
        ui_button_stage9 = GameObject.Find("Button9").GetComponent<Button>();
        ui_button_stage10 = GameObject.Find("Button10").GetComponent<Button>();
        ui_button_cover1 = GameObject.Find("Image_button_cover1").GetComponent<Image>();
        ui_button_cover2 = GameObject.Find("Image_button_cover2").GetComponent<Image>();
        ui_button_cover3 = GameObject.Find("Image_button_cover3").GetComponent<Image>();
        ui_button_cover4 = GameObject.Find("Image_button_cover4").GetComponent<Image>();
        ui_button_cover5 = GameObject.Find("Image_button_cover5").GetComponent<Image>();
        ui_button_cover6 = GameObject.Find("Image_button_cover6").GetComponent<Image>();
        ui_button_cover7 = GameObject.Find("Image_button_cover7").GetComponent<Image>();
        ui_button_cover8 = GameObject.Find("Image_button_cover8").GetComponent<Image>();
        ui_button_cover9 = GameObject.Find("Image_button_cover9").GetComponent<Image>();
        ui_button_cover10 = GameObject.Find("Image_button_cover10").GetComponent<Image>();
        cover_pos1 = ui_button_cover1.rectTransform.localPosition;
        cover_pos2 = ui_button_cover2.rectTransform.localPosition;
        cover_pos3 = ui_button_cover3.rectTransform.localPosition;
        cover_pos4 = ui_button_cover4.rectTransform.localPosition;
        cover_pos5 = ui_button_cover5.rectTransform.localPosition;
        cover_pos6 = ui_button_cover6.rectTransform.localPosition;
        cover_pos7 = ui_button_cover7.rectTransform.localPosition;
        cover_pos8 = ui_button_cover8.rectTransform.localPosition;
        cover_pos9 = ui_button_cover9.rectTransform.localPosition;
        cover_pos10 = ui_button_cover10.rectTransform.localPosition;
        

    }
    /// <summary>
    /// Redraws the main layout from game_manager: ring lamps and covers, life, ability and
    /// experience readouts, the lock state of the ten stage covers, the stage frame position and
    /// the four small rescue icons.
    /// </summary>
    private void display_set(){
        int temp_ring = game_manager.gamegod_my_ring_leader;
        
        // Each row is first switched off and then lamps 0 to level-1 are lit, so a lower level
        // turns lamps off. For example, leader level 3 lights lamp_0_0, lamp_0_1 and lamp_0_2.
        // Levels above 5 light all five and level 0 lights none.
        ui_image_lamp_0_0.gameObject.SetActive(false);
        ui_image_lamp_0_1.gameObject.SetActive(false);
        ui_image_lamp_0_2.gameObject.SetActive(false);
        ui_image_lamp_0_3.gameObject.SetActive(false);
        ui_image_lamp_0_4.gameObject.SetActive(false);
        if (temp_ring > 0)
        {
            ui_image_lamp_0_0.gameObject.SetActive(true);
        }
        if (temp_ring > 1)
        {
            ui_image_lamp_0_1.gameObject.SetActive(true);
        }
        if (temp_ring > 2)
        {
            ui_image_lamp_0_2.gameObject.SetActive(true);
        }
        if (temp_ring > 3)
        {
            ui_image_lamp_0_3.gameObject.SetActive(true);
        }
        if (temp_ring > 4)
        {
            ui_image_lamp_0_4.gameObject.SetActive(true);
        }
        //
        temp_ring = game_manager.gamegod_my_ring_fighter;
        Debug.Log("hmi_my_ring_fighter = "+temp_ring.ToString());
        ui_image_lamp_1_0.gameObject.SetActive(false);
        ui_image_lamp_1_1.gameObject.SetActive(false);
        ui_image_lamp_1_2.gameObject.SetActive(false);
        ui_image_lamp_1_3.gameObject.SetActive(false);
        ui_image_lamp_1_4.gameObject.SetActive(false);
        if (temp_ring > 0)
        {
            ui_image_lamp_1_0.gameObject.SetActive(true);
        }
        if (temp_ring > 1)
        {
            ui_image_lamp_1_1.gameObject.SetActive(true);
        }
        if (temp_ring > 2)
        {
            ui_image_lamp_1_2.gameObject.SetActive(true);
        }
        if (temp_ring > 3)
        {
            ui_image_lamp_1_3.gameObject.SetActive(true);
        }
        if (temp_ring > 4)
        {
            ui_image_lamp_1_4.gameObject.SetActive(true);
        }
        //
        temp_ring = game_manager.gamegod_my_ring_supply;
        // An optional ring starts covered. The cover is removed only for a level above 0, together
        // with the first lamp.
        ui_image_ring_supply_cover.gameObject.SetActive(true);
        ui_image_lamp_2_0.gameObject.SetActive(false);
        ui_image_lamp_2_1.gameObject.SetActive(false);
        ui_image_lamp_2_2.gameObject.SetActive(false);
        ui_image_lamp_2_3.gameObject.SetActive(false);
        ui_image_lamp_2_4.gameObject.SetActive(false);
        if (temp_ring > 0)
        {
            ui_image_ring_supply_cover.gameObject.SetActive(false);
            ui_image_lamp_2_0.gameObject.SetActive(true);
        }
        if (temp_ring > 1)
        {
            ui_image_lamp_2_1.gameObject.SetActive(true);
        }
        if (temp_ring > 2)
        {
            ui_image_lamp_2_2.gameObject.SetActive(true);
        }
        if (temp_ring > 3)
        {
            ui_image_lamp_2_3.gameObject.SetActive(true);
        }
        if (temp_ring > 4)
        {
            ui_image_lamp_2_4.gameObject.SetActive(true);
        }
        //
        temp_ring = game_manager.gamegod_my_ring_attack;
        ui_image_ring_attack_cover.gameObject.SetActive(true);
        ui_image_lamp_3_0.gameObject.SetActive(false);
        ui_image_lamp_3_1.gameObject.SetActive(false);
        ui_image_lamp_3_2.gameObject.SetActive(false);
        ui_image_lamp_3_3.gameObject.SetActive(false);
        ui_image_lamp_3_4.gameObject.SetActive(false);
        if (temp_ring > 0)
        {
            ui_image_ring_attack_cover.gameObject.SetActive(false);
            ui_image_lamp_3_0.gameObject.SetActive(true);
        }
        if (temp_ring > 1)
        {
            ui_image_lamp_3_1.gameObject.SetActive(true);
        }
        if (temp_ring > 2)
        {
            ui_image_lamp_3_2.gameObject.SetActive(true);
        }
        if (temp_ring > 3)
        {
            ui_image_lamp_3_3.gameObject.SetActive(true);
        }
        if (temp_ring > 4)
        {
            ui_image_lamp_3_4.gameObject.SetActive(true);
        }
        //
        temp_ring = game_manager.gamegod_my_ring_deffence;
        ui_image_ring_deffence_cover.gameObject.SetActive(true);
        ui_image_lamp_4_0.gameObject.SetActive(false);
        ui_image_lamp_4_1.gameObject.SetActive(false);
        ui_image_lamp_4_2.gameObject.SetActive(false);
        ui_image_lamp_4_3.gameObject.SetActive(false);
        ui_image_lamp_4_4.gameObject.SetActive(false);
        if (temp_ring > 0)
        {
            ui_image_ring_deffence_cover.gameObject.SetActive(false);
            ui_image_lamp_4_0.gameObject.SetActive(true);
        }
        if (temp_ring > 1)
        {
            ui_image_lamp_4_1.gameObject.SetActive(true);
        }
        if (temp_ring > 2)
        {
            ui_image_lamp_4_2.gameObject.SetActive(true);
        }
        if (temp_ring > 3)
        {
            ui_image_lamp_4_3.gameObject.SetActive(true);
        }
        if (temp_ring > 4)
        {
            ui_image_lamp_4_4.gameObject.SetActive(true);
        }
        // Game Status Display on Panel Touch
        ui_text_lifemax.text = game_manager.gamegod_my_life_max.ToString("F0");
        ui_text_abilitymax.text = game_manager.gamegod_my_ability_max.ToString("F0");
        ui_text_experience.text = game_manager.gamegod_my_experience.ToString("F0");
        // stage lamp color setting
        if(game_manager.gamegod_highest_stage >=0)
        {
            // Stage cover i+1 belongs to stage index i. Above gamegod_highest_stage the cover goes
            // back to its stored position. Otherwise it is moved away when next_stage ≥ i, or
            // tinted yellow without moving when next_stage < i. For example, highest 4 and next 2
            // reveal covers 1 to 3, tint covers 4 and 5, and place covers 6 to 10 over their
            // buttons.
            if(game_manager.gamegod_next_stage < 0 ){
                ui_button_cover1.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
                // erase cover
                ui_button_cover1.rectTransform.localPosition = cover_pos1 + new Vector3(10000,0,0);
            }
        }
        else
        {
            // A cover put back here keeps whatever colour it last had, such as the teal set by a
            // stage button.
            ui_button_cover1.rectTransform.localPosition = cover_pos1;
        }
        if(game_manager.gamegod_highest_stage >=1)
        {
            if(game_manager.gamegod_next_stage < 1 )
            {
                ui_button_cover2.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
                // erase cover
                ui_button_cover2.rectTransform.localPosition = cover_pos2 + new Vector3(10000,0,0);
            }
        }
        else
        {
            ui_button_cover2.rectTransform.localPosition = cover_pos2;
        }
        if(game_manager.gamegod_highest_stage >=2)
        {
            if(game_manager.gamegod_next_stage < 2 )
            {
                ui_button_cover3.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
            // erase cover
                ui_button_cover3.rectTransform.localPosition = cover_pos3 + new Vector3(10000,0,0);
            }
        }
        else
        {
            ui_button_cover3.rectTransform.localPosition = cover_pos3;
        }
        if(game_manager.gamegod_highest_stage >=3)
        {
            if(game_manager.gamegod_next_stage < 3 )
            {
                ui_button_cover4.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
                // erase cover
                ui_button_cover4.rectTransform.localPosition = cover_pos4 + new Vector3(10000,0,0);
            }
        }
        else
        {
            ui_button_cover4.rectTransform.localPosition = cover_pos4;
        }
        if(game_manager.gamegod_highest_stage >=4)
        {
            if(game_manager.gamegod_next_stage < 4 )
            {
                ui_button_cover5.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
                // erase cover
                ui_button_cover5.rectTransform.localPosition = cover_pos5 + new Vector3(10000,0,0);
            }
        }
        else
        {
            ui_button_cover5.rectTransform.localPosition = cover_pos5;
        }
        if(game_manager.gamegod_highest_stage >=5)
        {
            if(game_manager.gamegod_next_stage < 5 )
            {
                ui_button_cover6.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
                // erase cover
                ui_button_cover6.rectTransform.localPosition = cover_pos6 + new Vector3(10000,0,0);
            }
        }
        else
        {
            ui_button_cover6.rectTransform.localPosition = cover_pos6;
        }
        if(game_manager.gamegod_highest_stage >=6)
        {
            if(game_manager.gamegod_next_stage < 6 )
            {
                ui_button_cover7.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
                // erase cover
                ui_button_cover7.rectTransform.localPosition = cover_pos7 + new Vector3(10000,0,0);
            }
        }
        else
        {
            ui_button_cover7.rectTransform.localPosition = cover_pos7;
        }
        if(game_manager.gamegod_highest_stage >=7)
        {
            if(game_manager.gamegod_next_stage < 7 )
            {
                ui_button_cover8.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
                // erase cover
                ui_button_cover8.rectTransform.localPosition = cover_pos8 + new Vector3(10000,0,0);
            }
        }
        else
        {
            ui_button_cover8.rectTransform.localPosition = cover_pos8;
        }
        if(game_manager.gamegod_highest_stage >=8)
        {
            if(game_manager.gamegod_next_stage < 8 )
            {
                ui_button_cover9.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
                // erase cover
                ui_button_cover9.rectTransform.localPosition = cover_pos9 + new Vector3(10000,0,0);
            }
        }
        else
        {
            ui_button_cover9.rectTransform.localPosition = cover_pos9;
        }
        if(game_manager.gamegod_highest_stage >=9)
        {
            if(game_manager.gamegod_next_stage < 9 )
            {
                ui_button_cover10.color = new Color(0.9f,0.94f,0.03f,0.36f);
            }
            else
            {
                // erase cover
                ui_button_cover10.rectTransform.localPosition = cover_pos10 + new Vector3(10000,0,0);
            }
        }
        else
        {
            ui_button_cover10.rectTransform.localPosition = cover_pos10;
        }
        // Ads Rescue Function Display Update
        float x,y;
        // The frame grid has five rows per column: column = next_stage / 5 with integer division,
        // and row = next_stage % 5. For example, next stage 7 gives x = 1·252 + 770 = 1022 and y =
        // −110·2 + 536 = 316.
        x = (game_manager.gamegod_next_stage/5 )*252 + 170 + 600;
        y = (-110)*(game_manager.gamegod_next_stage%5) + 136 + 400;
        ui_image_stage_select_rect.rectTransform.localPosition = new Vector3(x, y, 0);
        // The icons follow the ad-panel order: double experience, time, ability, life. Any flag
        // value above 0 counts as owned.
        if (game_manager.gamegod_double_exp_rescue > 0 ){
            ui_image_rescue_small1.sprite = ui_sprite_rescue_enabled;
        }
        else {
            ui_image_rescue_small1.sprite = ui_sprite_rescue_disabled;
        }
        if (game_manager.gamegod_time_rescue_enable > 0 ){
            ui_image_rescue_small2.sprite = ui_sprite_rescue_enabled;
        }
        else {
            ui_image_rescue_small2.sprite = ui_sprite_rescue_disabled;
        }
        if (game_manager.gamegod_ability_rescue_enable > 0 ){
            ui_image_rescue_small3.sprite = ui_sprite_rescue_enabled;
        }
        else {
            ui_image_rescue_small3.sprite = ui_sprite_rescue_disabled;
        }
        if (game_manager.gamegod_life_rescue_enable > 0 ){
            ui_image_rescue_small4.sprite = ui_sprite_rescue_enabled;
        }
        else {
            ui_image_rescue_small4.sprite = ui_sprite_rescue_disabled;
        }
    }
    /// <summary>
    /// Computes the experience split and paints the split panel. It covers unowned optional rings,
    /// counts the selected rings, and gives each selected ring gamegod_current_battle_experience
    /// divided by that count, with integer division. For example, 1000 over 3 rings gives 333 each
    /// and the remaining 1 point is dropped. The shares wait in the *_expshare_value fields until
    /// On_decision_enter applies them.
    /// </summary>
    private void On_Share_Experience(){
    /*
        EXP Share or Not?: 5 Rings was possible
        Exp_share_each_Exp : total exp/Number of Share Item
    */
        if(game_manager.gamegod_my_ring_supply>0)
        {
            // These covers depend only on ownership (level above 0); the selection flags are
            // handled separately below.
            ui_image_supply_cover2.gameObject.SetActive(false);
        }
        else
        {
            ui_image_supply_cover2.gameObject.SetActive(true);
        }
        if(game_manager.gamegod_my_ring_attack>0)
        {
            ui_image_attack_cover2.gameObject.SetActive(false);
        }
        else
        {
            ui_image_attack_cover2.gameObject.SetActive(true);
        }
        if(game_manager.gamegod_my_ring_deffence>0)
        {
            ui_image_deffence_cover2.gameObject.SetActive(false);
        }
        else
        {
            ui_image_deffence_cover2.gameObject.SetActive(true);
        }

        // Rebuilt from the flags on every call, so toggles and Start's seed count never drift from
        // what is drawn.
        expshare_number=0;
        // UI Image for Ring Distribution Page
        ui_sprite_selected = ui_image_selected.sprite;
        ui_sprite_not_sel = ui_image_not_select.sprite;
        // Leader UI : Selected
        if(leader_expshare_sel == 1)
        {
            expshare_number++;
            ui_button_share_leader.GetComponent<Image>().sprite = ui_sprite_selected;
        }
        else
        {
            ui_button_share_leader.GetComponent<Image>().sprite = ui_sprite_not_sel;
        }
        // Fighter UI : Selected
        if(fighter_expshare_sel == 1)
        {
            expshare_number++;
            ui_button_share_fighter.GetComponent<Image>().sprite = ui_sprite_selected;
        }
        else
        {
            ui_button_share_fighter.GetComponent<Image>().sprite = ui_sprite_not_sel;
        }
        // Supply UI : Selected
        if(supply_expshare_sel == 1)
        {
            expshare_number++;
            ui_button_share_supply.GetComponent<Image>().sprite = ui_sprite_selected;
        }
        else
        {
            ui_button_share_supply.GetComponent<Image>().sprite = ui_sprite_not_sel;
        }
        // Attack UI : Selected
        if(attack_expshare_sel == 1)
        {
            expshare_number++;
            ui_button_share_attack.GetComponent<Image>().sprite = ui_sprite_selected;
        }
        else
        {
            ui_button_share_attack.GetComponent<Image>().sprite = ui_sprite_not_sel;
        }
        // Defense UI : Selected
        if(deffence_expshare_sel == 1)
        {
            expshare_number++;
            ui_button_share_deffence.GetComponent<Image>().sprite = ui_sprite_selected;
        }
        else
        {
            ui_button_share_deffence.GetComponent<Image>().sprite = ui_sprite_not_sel;
        }
        // Ring Distribution First Time Fill In Each Exp
        if (expshare_number == 0)
        {
            // With nothing selected the leader is switched on, so the divisor below is at least 1
            // and the full amount goes to the leader ring.
            leader_expshare_sel = 1;
            expshare_number++;
            ui_button_share_leader.GetComponent<Image>().sprite = ui_sprite_selected;
        }
        // Share Exp Distribtue
        if(leader_expshare_sel == 1)
        {
            // For example, 900 pending experience with leader, fighter and attack selected gives
            // 300 to each of them and 0 to supply and defence.
            leader_expshare_value = game_manager.gamegod_current_battle_experience/expshare_number;
        }
        else
        {
            leader_expshare_value = 0;
        }
        if(fighter_expshare_sel == 1)
        {
            fighter_expshare_value = game_manager.gamegod_current_battle_experience/expshare_number;
        }
        else
        {
            fighter_expshare_value = 0;
        }
        if(supply_expshare_sel == 1)
        {
            supply_expshare_value = game_manager.gamegod_current_battle_experience/expshare_number;
        }
        else
        {
            supply_expshare_value = 0;
        }
        if(attack_expshare_sel == 1)
        {
            attack_expshare_value = game_manager.gamegod_current_battle_experience/expshare_number;
        }
        else
        {
            attack_expshare_value = 0;
        }
        if(deffence_expshare_sel == 1)
        {
            deffence_expshare_value = game_manager.gamegod_current_battle_experience/expshare_number;
        }
        else
        {
            deffence_expshare_value = 0;
        }
        // each Exp for Ring Distribution Display Text
        ui_text_current_leader_exp.text = leader_expshare_value.ToString();
        ui_text_total_leader_exp.text = (leader_expshare_value + game_manager.gamegod_leader_experience).ToString();
        // Leader and fighter use the table entry as it stands. For example, leader level 2 shows
        // 2000.
        ui_text_nextlevel_leader_exp.text = next_ring_exp_level[game_manager.gamegod_my_ring_leader].ToString();

        ui_text_current_fighter_exp.text = fighter_expshare_value.ToString();
        ui_text_total_fighter_exp.text = (fighter_expshare_value + game_manager.gamegod_fighter_experience).ToString();
        ui_text_nextlevel_fighter_exp.text = next_ring_exp_level[game_manager.gamegod_my_ring_fighter].ToString();

        ui_text_current_supply_exp.text = supply_expshare_value.ToString();
        ui_text_total_supply_exp.text = (supply_expshare_value + game_manager.gamegod_supply_experience).ToString();
        // Optional rings show the table entry plus 2000, the same threshold On_decision_enter
        // checks. For example, supply at level 0 shows 0 + 2000 = 2000.
        ui_text_nextlevel_supply_exp.text = (next_ring_exp_level[game_manager.gamegod_my_ring_supply]+2000).ToString();

        ui_text_current_attack_exp.text = attack_expshare_value.ToString();
        ui_text_total_attack_exp.text = (attack_expshare_value + game_manager.gamegod_attack_experience).ToString();
        ui_text_nextlevel_attack_exp.text = (next_ring_exp_level[game_manager.gamegod_my_ring_attack]+2000).ToString();

        ui_text_current_deffence_exp.text = deffence_expshare_value.ToString();
        ui_text_total_deffence_exp.text = (deffence_expshare_value + game_manager.gamegod_deffence_experience).ToString();
        ui_text_nextlevel_deffence_exp.text = (next_ring_exp_level[game_manager.gamegod_my_ring_deffence]+2000).ToString();

    }
    /// <summary>
    /// Recomputes the split, then refreshes the status readouts and the main layout. Every share
    /// toggle and On_decision_enter pass through here, so the split panel and the main layout stay
    /// in step.
    /// </summary>
    private void On_update_share_experience()
    {
        On_Share_Experience();
        ui_text_lifemax.text = game_manager.gamegod_my_life_max.ToString("F0");
        ui_text_abilitymax.text = game_manager.gamegod_my_ability_max.ToString("F0");
        ui_text_experience.text = game_manager.gamegod_my_experience.ToString("F0");
        display_set();
    }
    /// <summary>
    /// Redraws the four rescue rows of the ad panel from the game_manager flags. A nonzero flag
    /// gets the enabled sprite, covers the watch button and says the rescue is owned. Zero gets the
    /// disabled sprite, removes the cover and says the rescue can be earned. Update calls it every
    /// frame while the panel is open.
    /// </summary>
    private void On_update_Adspanel_display()
    {
        // Render available status on Adspanel
        if(game_manager.gamegod_double_exp_rescue!=0)
            {
                ui_rescue_enable1.sprite = ui_sprite_rescue_enabled;
                ui_image_double_exp_cover.enabled = true;
                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_rescue_status1.text = "既に所有しています";
                }
                else
                {
                    ui_text_rescue_status1.text = "You already have this Function";
                }

            }
        else
            {
                ui_rescue_enable1.sprite = ui_sprite_rescue_disabled;
                ui_image_double_exp_cover.enabled = false;
                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_rescue_status1.text = "ビデオ視聴により\n獲得可能です";
                }
                else
                {
                    ui_text_rescue_status1.text = "You can get this Function";
                }
            }
        if(game_manager.gamegod_time_rescue_enable!=0)
            {
                ui_rescue_enable2.sprite = ui_sprite_rescue_enabled;
                ui_image_time_ext_cover.enabled = true;
                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_rescue_status2.text = "既に所有しています";
                }
                else
                {
                    ui_text_rescue_status2.text = "You already have this Function";
                }
    
            }
        else
            {
                ui_rescue_enable2.sprite = ui_sprite_rescue_disabled;
                ui_image_time_ext_cover.enabled = false;
                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_rescue_status2.text = "ビデオ視聴により\n獲得可能です";
                }
                else
                {
                    ui_text_rescue_status2.text = "You can get this Function";
                }

            }
        if(game_manager.gamegod_ability_rescue_enable!=0)
            {
                ui_rescue_enable3.sprite = ui_sprite_rescue_enabled;
                ui_image_ability_ext_cover.enabled = true;
                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_rescue_status3.text = "既に所有しています";
                }
                else
                {
                    ui_text_rescue_status3.text = "You already have this Function";
                }
            }
        else
            {
                ui_rescue_enable3.sprite = ui_sprite_rescue_disabled;
                ui_image_ability_ext_cover.enabled = false;
                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_rescue_status3.text = "ビデオ視聴により\n獲得可能です";
                }
                else
                {
                    ui_text_rescue_status3.text = "You can get this Function";
                }

            }
        if(game_manager.gamegod_life_rescue_enable!=0)
            {
                ui_rescue_enable4.sprite = ui_sprite_rescue_enabled;
                ui_image_life_ext_cover.enabled = true;
                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_rescue_status4.text = "既に所有しています";
                }
                else
                {
                    ui_text_rescue_status4.text = "You already have this Function";
                }


            }
        else
            {
                ui_rescue_enable4.sprite = ui_sprite_rescue_disabled;
                ui_image_life_ext_cover.enabled = false;
                if (game_manager.gamegod_system_language == 1)
                {
                    ui_text_rescue_status4.text = "ビデオ視聴により\n獲得可能です";
                }
                else
                {
                    ui_text_rescue_status4.text = "You can get this Function";

                }

            }
    }
    private void display_gamestatistics()
    {
        // Builds the statistics table for the story screen: total battles and wins, then one row
        // per stage. Rows are numbered from 1, so stage index 0 appears as row 1. Language 0 gives
        // English headings; any other value gives Japanese headings with the same stage names and
        // counts.
        if (game_manager.gamegod_system_language == 0) 
        {
            /* English Message Setting */
            ui_text_game_statistics.text = " *** Current Battle Statistics *** \n\n\n"+
                    " Battle Field : Number of Battle : Number of Win   \n----------------------------------\n"+
                    " Total Battle  "+game_manager.gamegod_number_of_battle.ToString()+"     "+game_manager.gamegod_number_of_win.ToString()+"\n----------------------------------\n"+
                    "  1: Entran:        "+game_manager.gamegod_number_of_battle_stage0.ToString()+"     "+game_manager.gamegod_number_of_win_stage0.ToString()+"\n"+
                    "  2: HornBow:       "+game_manager.gamegod_number_of_battle_stage1.ToString()+"     "+game_manager.gamegod_number_of_win_stage1.ToString()+"\n"+
                    "  3: Pestalian:     "+game_manager.gamegod_number_of_battle_stage2.ToString()+"     "+game_manager.gamegod_number_of_win_stage2.ToString()+"\n"+
                    "  4: Gastore Burl:  "+game_manager.gamegod_number_of_battle_stage3.ToString()+"     "+game_manager.gamegod_number_of_win_stage3.ToString()+"\n"+
                    "  5: Long Valley:   "+game_manager.gamegod_number_of_battle_stage4.ToString()+"     "+game_manager.gamegod_number_of_win_stage4.ToString()+"\n"+
                    "  6: Ress Mountain: "+game_manager.gamegod_number_of_battle_stage5.ToString()+"     "+game_manager.gamegod_number_of_win_stage5.ToString()+"\n"+
                    "  7: Cloinerane:    "+game_manager.gamegod_number_of_battle_stage6.ToString()+"     "+game_manager.gamegod_number_of_win_stage6.ToString()+"\n"+
                    "  8: Tarantoce:     "+game_manager.gamegod_number_of_battle_stage7.ToString()+"     "+game_manager.gamegod_number_of_win_stage7.ToString()+"\n"+
                    "  9: Lune Master    "+game_manager.gamegod_number_of_battle_stage8.ToString()+"     "+game_manager.gamegod_number_of_win_stage8.ToString()+"\n"+
                    " 10: More Tower     "+game_manager.gamegod_number_of_battle_stage9.ToString()+"     "+game_manager.gamegod_number_of_win_stage9.ToString();
         }
        else
        {
            // Japanese Version
            ui_text_game_statistics.text = " *** 現在の戦闘状況 *** \n\n\n"+
                    " 戦場名称 : 戦闘回数 : 勝利回数   \n----------------------------------\n"+
                    " 戦闘全体            "+game_manager.gamegod_number_of_battle.ToString()+"     "+game_manager.gamegod_number_of_win.ToString()+"\n----------------------------------\n"+
                    "  1: Entran:        "+game_manager.gamegod_number_of_battle_stage0.ToString()+"     "+game_manager.gamegod_number_of_win_stage0.ToString()+"\n"+
                    "  2: HornBow:       "+game_manager.gamegod_number_of_battle_stage1.ToString()+"     "+game_manager.gamegod_number_of_win_stage1.ToString()+"\n"+
                    "  3: Pestalian:     "+game_manager.gamegod_number_of_battle_stage2.ToString()+"     "+game_manager.gamegod_number_of_win_stage2.ToString()+"\n"+
                    "  4: Gastore Burl:  "+game_manager.gamegod_number_of_battle_stage3.ToString()+"     "+game_manager.gamegod_number_of_win_stage3.ToString()+"\n"+
                    "  5: Long Valley:   "+game_manager.gamegod_number_of_battle_stage4.ToString()+"     "+game_manager.gamegod_number_of_win_stage4.ToString()+"\n"+
                    "  6: Ress Mountain: "+game_manager.gamegod_number_of_battle_stage5.ToString()+"     "+game_manager.gamegod_number_of_win_stage5.ToString()+"\n"+
                    "  7: Cloinerane:    "+game_manager.gamegod_number_of_battle_stage6.ToString()+"     "+game_manager.gamegod_number_of_win_stage6.ToString()+"\n"+
                    "  8: Tarantoce:     "+game_manager.gamegod_number_of_battle_stage7.ToString()+"     "+game_manager.gamegod_number_of_win_stage7.ToString()+"\n"+
                    "  9: Lune Master    "+game_manager.gamegod_number_of_battle_stage8.ToString()+"     "+game_manager.gamegod_number_of_win_stage8.ToString()+"\n"+
                    " 10: More Tower     "+game_manager.gamegod_number_of_battle_stage9.ToString()+"     "+game_manager.gamegod_number_of_win_stage9.ToString();
        }
    }
    //
    // Parameter trasmit and Imput Functions
    //
    public void OnParameterSave()
    {
        // Writes game_manager progress to PlayerPrefs under numeric string keys. Life and ability
        // max are cast to int, and the retry multiplier and purchased experience are not stored.
        Debug.Log("*** Parameter Load Done ***");
        game_manager.gamegod_datacheck_header0 ++;
        // Key 0 holds a counter raised on every save and key 99 holds 11033 minus it, so a
        // consistent pair sums to 11033. For example, counter 4 becomes 5 and key 99 gets 11028.
        // OnParameterLoad accepts the save only when the pair sums to 11033.
        game_manager.gamegod_datacheck_header1 = 11033 - game_manager.gamegod_datacheck_header0;
        PlayerPrefs.SetInt("0",game_manager.gamegod_datacheck_header0);
        PlayerPrefs.SetInt("1",game_manager.gamegod_current_stage);
        PlayerPrefs.SetInt("2",game_manager.gamegod_next_stage);
        PlayerPrefs.SetInt("3",game_manager.gamegod_my_experience);
        PlayerPrefs.SetInt("4",game_manager.gamegod_my_prior_experience);
        PlayerPrefs.SetInt("5",game_manager.gamegod_highest_stage);
        PlayerPrefs.SetInt("6",game_manager.gamegod_current_battle_experience);  // Research Chance
        PlayerPrefs.SetInt("7",game_manager.gamegod_current_battle_result);
        PlayerPrefs.SetInt("10",game_manager.gamegod_my_ring_leader);
        PlayerPrefs.SetInt("11",game_manager.gamegod_my_ring_fighter);
        PlayerPrefs.SetInt("12",game_manager.gamegod_my_ring_supply);
        PlayerPrefs.SetInt("13",game_manager.gamegod_my_ring_attack);
        PlayerPrefs.SetInt("14",game_manager.gamegod_my_ring_deffence);
        PlayerPrefs.SetInt("20",game_manager.gamegod_leader_experience);
        PlayerPrefs.SetInt("21",game_manager.gamegod_fighter_experience);
        PlayerPrefs.SetInt("22",game_manager.gamegod_supply_experience);
        PlayerPrefs.SetInt("23",game_manager.gamegod_attack_experience);
        PlayerPrefs.SetInt("24",game_manager.gamegod_deffence_experience);
        // The casts drop any fractional part of life and ability max.
        PlayerPrefs.SetInt("30",(int)game_manager.gamegod_my_life_max);
        PlayerPrefs.SetInt("31",(int)game_manager.gamegod_my_ability_max);
        PlayerPrefs.SetInt("35", game_manager.gamegod_number_of_battle);
        PlayerPrefs.SetInt("36", game_manager.gamegod_number_of_win);
        PlayerPrefs.SetInt("40",game_manager.gamegod_number_of_battle_stage0);
        PlayerPrefs.SetInt("41",game_manager.gamegod_number_of_battle_stage1);
        PlayerPrefs.SetInt("42",game_manager.gamegod_number_of_battle_stage2);
        PlayerPrefs.SetInt("43",game_manager.gamegod_number_of_battle_stage3);
        PlayerPrefs.SetInt("44",game_manager.gamegod_number_of_battle_stage4);
        PlayerPrefs.SetInt("45",game_manager.gamegod_number_of_battle_stage5);
        PlayerPrefs.SetInt("46",game_manager.gamegod_number_of_battle_stage6);
        PlayerPrefs.SetInt("47",game_manager.gamegod_number_of_battle_stage7);
        PlayerPrefs.SetInt("48",game_manager.gamegod_number_of_battle_stage8);
        PlayerPrefs.SetInt("49",game_manager.gamegod_number_of_battle_stage9);
        PlayerPrefs.SetInt("50",game_manager.gamegod_number_of_win_stage0);
        PlayerPrefs.SetInt("51",game_manager.gamegod_number_of_win_stage1);
        PlayerPrefs.SetInt("52",game_manager.gamegod_number_of_win_stage2);
        PlayerPrefs.SetInt("53",game_manager.gamegod_number_of_win_stage3);
        PlayerPrefs.SetInt("54",game_manager.gamegod_number_of_win_stage4);
        PlayerPrefs.SetInt("55",game_manager.gamegod_number_of_win_stage5);
        PlayerPrefs.SetInt("56",game_manager.gamegod_number_of_win_stage6);
        PlayerPrefs.SetInt("57",game_manager.gamegod_number_of_win_stage7);
        PlayerPrefs.SetInt("58",game_manager.gamegod_number_of_win_stage8);
        PlayerPrefs.SetInt("59",game_manager.gamegod_number_of_win_stage9);
        PlayerPrefs.SetInt("60",game_manager.gamegod_time_rescue_enable);
        PlayerPrefs.SetInt("61",game_manager.gamegod_ability_rescue_enable);
        PlayerPrefs.SetInt("62",game_manager.gamegod_life_rescue_enable);
        PlayerPrefs.SetInt("63",game_manager.gamegod_double_exp_rescue);
        PlayerPrefs.SetInt("99",game_manager.gamegod_datacheck_header1);
        // Reserved 90~99
    }
    /// <summary>
    /// Returns 1 after copying every stored key into game_manager, and 0 after writing defaults. A
    /// missing key reads as 0, so an empty store sums to 0 and fails the 11033 check, as does the
    /// pair zeroed by On_clear_button.
    /// </summary>
    public int OnParameterLoad()
    {
        Debug.Log("*** Parameter Save Done ***");
        game_manager.gamegod_datacheck_header0 = PlayerPrefs.GetInt("0");
        game_manager.gamegod_datacheck_header1 = PlayerPrefs.GetInt("99");
        if(game_manager.gamegod_datacheck_header0+game_manager.gamegod_datacheck_header1==11033){
            game_manager.gamegod_current_stage = PlayerPrefs.GetInt("1");
            game_manager.gamegod_next_stage = PlayerPrefs.GetInt("2");
            game_manager.gamegod_my_experience = PlayerPrefs.GetInt("3");
            game_manager.gamegod_my_prior_experience= PlayerPrefs.GetInt("4");
            game_manager.gamegod_highest_stage = PlayerPrefs.GetInt("5");
            game_manager.gamegod_current_battle_experience = PlayerPrefs.GetInt("6");
            game_manager.gamegod_current_battle_result = PlayerPrefs.GetInt("7");
            game_manager.gamegod_my_ring_leader = PlayerPrefs.GetInt("10");
            game_manager.gamegod_my_ring_fighter = PlayerPrefs.GetInt("11");
            game_manager.gamegod_my_ring_supply = PlayerPrefs.GetInt("12");
            game_manager.gamegod_my_ring_attack = PlayerPrefs.GetInt("13");
            game_manager.gamegod_my_ring_deffence = PlayerPrefs.GetInt("14");
            game_manager.gamegod_leader_experience = PlayerPrefs.GetInt("20");
            game_manager.gamegod_fighter_experience = PlayerPrefs.GetInt("21");
            game_manager.gamegod_supply_experience = PlayerPrefs.GetInt("22");
            game_manager.gamegod_attack_experience = PlayerPrefs.GetInt("23");
            game_manager.gamegod_deffence_experience = PlayerPrefs.GetInt("24");
            // Life and ability max come back as whole numbers, since they were stored as ints.
            game_manager.gamegod_my_life_max = PlayerPrefs.GetInt("30");
            game_manager.gamegod_my_ability_max = PlayerPrefs.GetInt("31");
            game_manager.gamegod_number_of_battle = PlayerPrefs.GetInt("35");
            game_manager.gamegod_number_of_win = PlayerPrefs.GetInt("36");
            game_manager.gamegod_number_of_battle_stage0 = PlayerPrefs.GetInt("40");
            game_manager.gamegod_number_of_battle_stage1 = PlayerPrefs.GetInt("41");
            game_manager.gamegod_number_of_battle_stage2 = PlayerPrefs.GetInt("42");
            game_manager.gamegod_number_of_battle_stage3 = PlayerPrefs.GetInt("43");
            game_manager.gamegod_number_of_battle_stage4 = PlayerPrefs.GetInt("44");
            game_manager.gamegod_number_of_battle_stage5 = PlayerPrefs.GetInt("45");
            game_manager.gamegod_number_of_battle_stage6 = PlayerPrefs.GetInt("46");
            game_manager.gamegod_number_of_battle_stage7 = PlayerPrefs.GetInt("47");
            game_manager.gamegod_number_of_battle_stage8 = PlayerPrefs.GetInt("48");
            game_manager.gamegod_number_of_battle_stage9 = PlayerPrefs.GetInt("49");
            game_manager.gamegod_number_of_win_stage0 = PlayerPrefs.GetInt("50");
            game_manager.gamegod_number_of_win_stage1 = PlayerPrefs.GetInt("51");
            game_manager.gamegod_number_of_win_stage2 = PlayerPrefs.GetInt("52");
            game_manager.gamegod_number_of_win_stage3 = PlayerPrefs.GetInt("53");
            game_manager.gamegod_number_of_win_stage4 = PlayerPrefs.GetInt("54");
            game_manager.gamegod_number_of_win_stage5 = PlayerPrefs.GetInt("55");
            game_manager.gamegod_number_of_win_stage6 = PlayerPrefs.GetInt("56");
            game_manager.gamegod_number_of_win_stage7 = PlayerPrefs.GetInt("57");
            game_manager.gamegod_number_of_win_stage8 = PlayerPrefs.GetInt("58");
            game_manager.gamegod_number_of_win_stage9 = PlayerPrefs.GetInt("59");
            game_manager.gamegod_time_rescue_enable = PlayerPrefs.GetInt("60");
            game_manager.gamegod_ability_rescue_enable = PlayerPrefs.GetInt("61");
            game_manager.gamegod_life_rescue_enable = PlayerPrefs.GetInt("62");
            game_manager.gamegod_double_exp_rescue = PlayerPrefs.GetInt("63");
            return 1;
        }
        else{
            // When Start makes this call, its fresh-game branch then sets the full default set,
            // including attack ring 1 and all ten stage counters, so the values written here are
            // overridden in that path.
            game_manager.gamegod_current_stage = 0;
            game_manager.gamegod_next_stage = 0;
            game_manager.gamegod_my_experience = 0;
            game_manager.gamegod_my_prior_experience = 0;
            game_manager.gamegod_highest_stage =0;
            game_manager.gamegod_current_battle_experience = 0;
            game_manager.gamegod_current_battle_result = 0;
            game_manager.gamegod_my_ring_leader = 1;
            game_manager.gamegod_my_ring_fighter =1;
            game_manager.gamegod_my_ring_supply = 0;
            game_manager.gamegod_my_ring_attack = 0;
            game_manager.gamegod_my_ring_deffence = 0;
            game_manager.gamegod_number_of_battle = 0;
            game_manager.gamegod_number_of_battle_stage0 = 0;
            game_manager.gamegod_number_of_battle_stage1 = 0;
            game_manager.gamegod_number_of_battle_stage2 = 0;
            game_manager.gamegod_number_of_battle_stage3 = 0;
            game_manager.gamegod_number_of_battle_stage4 = 0;
            game_manager.gamegod_number_of_win = 0;
            game_manager.gamegod_number_of_win_stage0 = 0;
            game_manager.gamegod_number_of_win_stage1 = 0;
            game_manager.gamegod_number_of_win_stage2 = 0;
            game_manager.gamegod_number_of_win_stage3 = 0;
            game_manager.gamegod_number_of_win_stage4 = 0;
            return 0;
        }
    }

    /// <summary>
    /// Counts the battle through battle_stage_info_input, then either starts it at once when this
    /// is the first battle on that stage, or opens the retry panel. For example, the first press on
    /// stage 3 raises its count to 1 and loads battle_scene_0; the second press raises it to 2 and
    /// shows the panel.
    /// </summary>
    public void show_next_stage_ads_panel(){
        battle_stage_info_input();
        // The count already includes this press, because battle_stage_info_input ran first.
        if (ads_next_stage_number_of_battle >= 2)
        {
            // Above 20 battles on this stage the no-thanks option is covered, leaving the ad
            // route. At exactly 20 the option stays open.
            if (ads_next_stage_number_of_battle > 20)
            {
                ui_image_no_thanks_cover.enabled = true;
            }
            else
            {
                ui_image_no_thanks_cover.enabled = false;
            }
            if (game_manager.gamegod_system_language == 0) 
            {
                // Stage numbers shown are 1-based, so index 3 appears as 4.
                ui_text_next_stage_ads_detail.text = "Next Battle Stage: "+(ads_next_stage_select + 1).ToString()+"\nThe Number of Battle in this stage: "+ads_next_stage_number_of_battle.ToString();
            }
            else
            {
                ui_text_next_stage_ads_detail.text = "再挑戦戦場： "+(ads_next_stage_select + 1).ToString()+ "\nこの再挑戦戦場での戦闘回数： "+ads_next_stage_number_of_battle.ToString();
            }
            // Clears the previous result line and its background before Update starts polling for
            // this panel.
            ui_text_next_stage_ads_result.text = string.Empty;
            ui_image_next_ads_result_back.enabled = false;
            g_ui_next_stage_ads_panel.transform.localPosition = ui_next_stage_ads_panel_position;
            next_stage_ads_panel_display_enable = 1;
        }
        else
        {
            // goto battle without ads because this is initial battle
            OnParameterSave();
            // First battle on this stage: the updated counters are saved and the battle starts
            // without an offer.
            Application.LoadLevel("battle_scene_0");
        }
    }
    /// <summary>
    /// Declines the ad. The save includes the battle count just added, and the battle scene loads.
    /// </summary>
    public void On_next_battle_stage_without_ads(){
        sound_decision.PlayOneShot(sound_decision.clip);
        OnParameterSave();
        Application.LoadLevel("battle_scene_0");
    }
    /// <summary>
    /// Requests the rewarded ad with request number 10. A return of 1 means the request was taken,
    /// and Update finishes the transition once a result status arrives. Any other return saves and
    /// starts the battle at once without an ad.
    /// </summary>
    public void On_next_battle_stage_with_ads(){
        sound_decision.PlayOneShot(sound_decision.clip);
        if(g_ui_ads_help_panel.GetComponent<Ads_video_control>().ShowRewardedAd(10) == 1)  // corresback No.10 for next battle stage ads view
        {
            Debug.Log("Ads_command_accepted");
        }
        else
        {
            OnParameterSave();
            Application.LoadLevel("battle_scene_0");
        }

        
    }
    /// <summary>
    /// Resets the retry multiplier to 1.0, adds one to the total battle count and to the counter of
    /// gamegod_current_stage, and records the stage and its new count for the retry panel. For a
    /// stage outside 0 to 9 only the total rises, and ads_next_stage_number_of_battle keeps its
    /// previous value.
    /// </summary>
    public void battle_stage_info_input()
    {
        game_manager.gamegod_ads_nextstage_enhance = 1.0f;
        int next_stage = game_manager.gamegod_current_stage;
        game_manager.gamegod_number_of_battle ++;
        switch(next_stage)
        {
            case 0:
                game_manager.gamegod_number_of_battle_stage0 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage0;
                break;
            case 1:
                game_manager.gamegod_number_of_battle_stage1 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage1;
                break;
            case 2:
                game_manager.gamegod_number_of_battle_stage2 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage2;
                break;
            case 3:
                game_manager.gamegod_number_of_battle_stage3 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage3;
                break;
            case 4:
                game_manager.gamegod_number_of_battle_stage4 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage4;
                break;
            case 5:
                game_manager.gamegod_number_of_battle_stage5 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage5;
                break;
            case 6:
                game_manager.gamegod_number_of_battle_stage6 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage6;
                break;
            case 7:
                game_manager.gamegod_number_of_battle_stage7 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage7;
                break;
            case 8:
                game_manager.gamegod_number_of_battle_stage8 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage8;
                break;
            case 9:
                game_manager.gamegod_number_of_battle_stage9 ++;
                ads_next_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage9;
                break;
            default:
                break;
        }
        // Stored after the switch, so an out-of-range stage index is recorded as well.
        ads_next_stage_select = next_stage;
    }
    /// <summary>
    /// Every stage handler, On_stage_0 to On_stage_9, has this shape: play the click, set
    /// gamegod_current_stage, tint that stage's cover teal and return it to its stored position,
    /// then continue through show_next_stage_ads_panel.
    /// </summary>
    public void On_stage_0(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 0;
        ui_button_cover1.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover1.rectTransform.localPosition = cover_pos1;
        Debug.Log("push button 0");
        show_next_stage_ads_panel();
    }
    public void On_stage_1(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 1;
        ui_button_cover2.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover2.rectTransform.localPosition = cover_pos2;
        show_next_stage_ads_panel();
    }
    public void On_stage_2(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 2;
        ui_button_cover3.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover3.rectTransform.localPosition = cover_pos3;
        show_next_stage_ads_panel();
    }
    public void On_stage_3(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 3;
        ui_button_cover4.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover4.rectTransform.localPosition = cover_pos4;
        show_next_stage_ads_panel();
    }
    public void On_stage_4(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 4;
        ui_button_cover5.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover5.rectTransform.localPosition = cover_pos5;
        show_next_stage_ads_panel();
    }
    public void On_stage_5(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 5;
        ui_button_cover6.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover6.rectTransform.localPosition = cover_pos6;
        show_next_stage_ads_panel();
    }
    public void On_stage_6(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 6;
        ui_button_cover7.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover7.rectTransform.localPosition = cover_pos7;
        show_next_stage_ads_panel();
    }
    public void On_stage_7(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 7;
        ui_button_cover8.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover8.rectTransform.localPosition = cover_pos8;
        show_next_stage_ads_panel();
    }
    public void On_stage_8(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 8;
        ui_button_cover9.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover9.rectTransform.localPosition = cover_pos9;
        show_next_stage_ads_panel();
    }
    public void On_stage_9(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_current_stage = 9;
        ui_button_cover10.color = new Color(0, 0.5f, 0.5f, 0.4f);
        ui_button_cover10.rectTransform.localPosition = cover_pos10;
        show_next_stage_ads_panel();
    }
    /// <summary>
    /// Debug exit: progress is saved before the application is asked to quit.
    /// </summary>
    public void On_exit_button(){
        sound_decision.PlayOneShot(sound_decision.clip);
        OnParameterSave();
        Application.Quit();
        Application.LoadLevel("battle_scene_0");
    }
    /// <summary>
    /// Debug reset: zeroing keys 0 and 99 makes their sum 0, so the next OnParameterLoad fails the
    /// 11033 check and Start builds a fresh game. All other keys keep their values.
    /// </summary>
    public void On_clear_button(){
        // debug
        PlayerPrefs.SetInt("0",0);
        PlayerPrefs.SetInt("99",0);
    }
    /// <summary>
    /// Debug cycle of the leader ring through 1 to 5, wrapping 5 back to 1. Life max becomes level
    /// × 1000, and so does ability max when any optional ring is owned; otherwise ability max is
    /// unchanged. For example, level 5 wraps to 1 and life becomes 1000.
    /// </summary>
    public void On_ring_leader_level(){
        game_manager.gamegod_my_ring_leader ++;
        if(game_manager.gamegod_my_ring_leader >5)
        {
            game_manager.gamegod_my_ring_leader = 1;
        }
        // Player Status Update
        // Life Max Update
        game_manager.gamegod_my_life_max = game_manager.gamegod_my_ring_leader * 1000 ;
        // Ability Max Update
        if(game_manager.gamegod_my_ring_supply >0 ||
            game_manager.gamegod_my_ring_attack >0 ||
            game_manager.gamegod_my_ring_deffence >0 )
        {
            game_manager.gamegod_my_ability_max = game_manager.gamegod_my_ring_leader * 1000;
        }
        display_set();
    }
    /// <summary>
    /// Debug cycle of the fighter ring through 1 to 5, wrapping to 1. No other stat changes.
    /// </summary>
    public void On_ring_fighter_level(){
        game_manager.gamegod_my_ring_fighter ++;
        if(game_manager.gamegod_my_ring_fighter >5)
        {
            game_manager.gamegod_my_ring_fighter = 1;
        }
        display_set();
    }
    /// <summary>
    /// Debug cycles of the optional rings run 0 to 5 and wrap to 0, which makes display_set show
    /// that ring's cover again.
    /// </summary>
    public void On_ring_supply_level(){
        game_manager.gamegod_my_ring_supply ++;
        if(game_manager.gamegod_my_ring_supply >5)
        {
            game_manager.gamegod_my_ring_supply = 0;
        }
        display_set();
    }
    public void On_ring_attack_level(){
        game_manager.gamegod_my_ring_attack ++;
        if(game_manager.gamegod_my_ring_attack >5)
        {
            game_manager.gamegod_my_ring_attack = 0;
        }
        display_set();
    }
    public void On_ring_deffence_level(){
        game_manager.gamegod_my_ring_deffence ++;
        if(game_manager.gamegod_my_ring_deffence >5)
        {
            game_manager.gamegod_my_ring_deffence = 0;
        }
        display_set();
    }
    /// <summary>
    /// Each share toggle flips one flag and recomputes the split. Deselecting every ring makes
    /// On_Share_Experience switch the leader back on.
    /// </summary>
    public void On_toggle_leader_expshare(){
        if(leader_expshare_sel == 1)
        {
            leader_expshare_sel = 0;
        }
        else
        {
            leader_expshare_sel = 1;
        }
        On_update_share_experience();
    }
    public void On_toggle_fighter_expshare(){
        if(fighter_expshare_sel == 1)
        {
            fighter_expshare_sel = 0;
        }
        else
        {
            fighter_expshare_sel = 1;
        }
        On_update_share_experience();
    }
    public void On_toggle_supply_expshare(){
        if(supply_expshare_sel == 1)
        {
            supply_expshare_sel = 0;
        }
        else
        {
            supply_expshare_sel = 1;
        }
        On_update_share_experience();
    }
    public void On_toggle_attack_expshare(){
        if(attack_expshare_sel == 1)
        {
            attack_expshare_sel = 0;
        }
        else
        {
            attack_expshare_sel = 1;
        }
        On_update_share_experience();
    }
    public void On_toggle_deffence_expshare(){
        if(deffence_expshare_sel == 1)
        {
            deffence_expshare_sel = 0;
        }
        else
        {
            deffence_expshare_sel = 1;
        }
        On_update_share_experience();
    }
    /// <summary>
    /// Applies the split. Each ring's share is added to its stored experience, and the ring gains
    /// at most one level per press when the cumulative total reaches its threshold (the table
    /// entry, plus 2000 for optional rings), capped at level 5. Experience is not deducted on
    /// level-up. For example, leader level 1 with 400 stored plus a 700 share reaches 1100 ≥ 1000
    /// and becomes level 2.
    /// </summary>
    public void On_decision_enter(){
        sound_decision.PlayOneShot(sound_decision.clip);
        game_manager.gamegod_leader_experience += leader_expshare_value;
        if(game_manager.gamegod_my_ring_leader < 5 &&
            game_manager.gamegod_leader_experience >= next_ring_exp_level[game_manager.gamegod_my_ring_leader])
        {
            game_manager.gamegod_my_ring_leader ++;
        }
        game_manager.gamegod_fighter_experience += fighter_expshare_value;
        if(game_manager.gamegod_my_ring_fighter < 5 &&
            game_manager.gamegod_fighter_experience >= next_ring_exp_level[game_manager.gamegod_my_ring_fighter])
        {
            game_manager.gamegod_my_ring_fighter ++;
        }
        // A ring at level 0 can also rise here. Supply with 2000 or more stored experience reaches
        // level 1, because the check is 0 + 2000.
        game_manager.gamegod_supply_experience += supply_expshare_value;
        if(game_manager.gamegod_my_ring_supply < 5 &&
            game_manager.gamegod_supply_experience >= next_ring_exp_level[game_manager.gamegod_my_ring_supply]+2000)
        {
            game_manager.gamegod_my_ring_supply ++;
        }
        game_manager.gamegod_attack_experience += attack_expshare_value;
        if(game_manager.gamegod_my_ring_attack < 5 &&
            game_manager.gamegod_attack_experience >= next_ring_exp_level[game_manager.gamegod_my_ring_attack]+2000)
        {
            game_manager.gamegod_my_ring_attack ++;
        }
        game_manager.gamegod_deffence_experience += deffence_expshare_value;
        if(game_manager.gamegod_my_ring_deffence < 5 &&
            game_manager.gamegod_deffence_experience >= next_ring_exp_level[game_manager.gamegod_my_ring_deffence]+2000)
        {
            game_manager.gamegod_my_ring_deffence ++;
        }
        // Battle Experiece Update
        game_manager.gamegod_my_experience += game_manager.gamegod_current_battle_experience;
        game_manager.gamegod_current_battle_experience = 0;
        
        leader_expshare_value = 0;
        fighter_expshare_value = 0;
        supply_expshare_value = 0;
        attack_expshare_value = 0;
        deffence_expshare_value = 0;
        // The split panel is hidden with the same offset Start uses.
        g_ui_experience_panel.transform.localPosition = ui_experience_panel_position + new Vector3(-10000, -10000, 0);
        On_update_share_experience();
    }
    /// <summary>
    /// Opening the ad panel hides any earlier cover and message. Update then places the panel and
    /// redraws its rows every frame while it is open.
    /// </summary>
    public void On_ads_panel_display(){
        sound_fly.PlayOneShot(sound_fly.clip);
        ui_ads_help_panel_display_enable = 1;
        ui_image_ads_cover.enabled = false;
        ui_text_ads_wait_message.text = string.Empty;
    }
    /// <summary>
    /// Update shows the panel from the next frame and re-evaluates its covers every frame.
    /// </summary>
    public void On_purchase_panel_display(){
        sound_fly.PlayOneShot(sound_fly.clip);
        ui_purchase_panel_display_enable = 1;

    }
    /// <summary>
    /// Closing the panel sets hmi_refresh_request, so Update redraws the main layout and newly
    /// gained rescues appear in the small icons.
    /// </summary>
    public void Off_ads_panel_display(){
        sound_fly.PlayOneShot(sound_fly.clip);
        ui_ads_help_panel_display_enable = 0;
        hmi_refresh_request = 1;
    }
    /// <summary>
    /// Closing the purchase panel requests the same refresh, which also moves any purchased
    /// experience into the split panel.
    /// </summary>
    public void Off_purchase_panel_display(){
        sound_fly.PlayOneShot(sound_fly.clip);
        ui_purchase_panel_display_enable = 0;
        hmi_refresh_request = 1;
    }
    /// <summary>
    /// Rescue ad requests use request numbers 1 to 4 for double experience, time, ability and life.
    /// While the ad panel is open, the outcome arrives through the status that Update polls.
    /// </summary>
    public void On_watch_ads_double_exp(){
        if(g_ui_ads_help_panel.GetComponent<Ads_video_control>().ShowRewardedAd(1) == 1) // corresback No.1 for double experience
        {
            Debug.Log("Ads_command_accepted");
        }
    }
    /// <summary>
    /// Request number 2. The outcome is handled only through the status polled in Update.
    /// </summary>
    public void On_watch_ads_time_ext(){
        if(g_ui_ads_help_panel.GetComponent<Ads_video_control>().ShowRewardedAd(2) == 1)  // corresback No.2 for time extention
        {

        }
    }
    public void On_watch_ads_ability_ext(){
        if(g_ui_ads_help_panel.GetComponent<Ads_video_control>().ShowRewardedAd(3) == 1)  // corresback No.3 Ability extention
        {

        }
    }
    public void On_watch_ads_life_ext(){
        if(g_ui_ads_help_panel.GetComponent<Ads_video_control>().ShowRewardedAd(4) == 1) // corresback No.4 Life extention
        {

        }
    }
    /// <summary>
    /// Shows the story panel with its return button and a freshly built statistics table.
    /// </summary>
    public void On_story_display(){
        sound_fly.PlayOneShot(sound_fly.clip);
        g_ui_story_panel.transform.localPosition = ui_story_panel_position;
        ui_button_story_return.gameObject.SetActive(true);
        display_gamestatistics();

    }
    /// <summary>
    /// Closes the story or manual view. If the field holds the fixed string, game mode 5 is set and
    /// the debug buttons are reactivated through the references stored in Start. The field is then
    /// cleared, the panel hidden, and both manual images and the return button turned off.
    /// </summary>
    public void On_stroy_and_menu_back(){
        sound_fly.PlayOneShot(sound_fly.clip);
        if (ui_inputfield_story_passward.text == "DEBUG_PASSWORD_PLACEHOLDER")
        {
            game_manager.gamegod_game_mode = 5;
            ui_button_main_exit.gameObject.SetActive(true);
            ui_button_main_parameter_clear.gameObject.SetActive(true);
            ui_button_debug_leader.gameObject.SetActive(true);
            ui_button_debug_fighter.gameObject.SetActive(true);
            ui_button_debug_supply.gameObject.SetActive(true);
            ui_button_debug_attack.gameObject.SetActive(true);
            ui_button_debug_defense.gameObject.SetActive(true);
        }
        ui_inputfield_story_passward.text = string.Empty;
        g_ui_story_panel.transform.localPosition = ui_story_panel_position + new Vector3(-10000, -10000, 0);
        ui_image_manual_english.enabled = false;
        ui_image_manual_japanese.enabled = false;
        ui_button_story_return.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the manual image for the current language (0 English, any other value Japanese) and
    /// the return button. The story panel is not moved.
    /// </summary>
    public void On_menu_display(){
        sound_fly.PlayOneShot(sound_fly.clip);
        if (game_manager.gamegod_system_language == 0)
        {
            ui_image_manual_english.enabled = true;
            ui_image_manual_japanese.enabled = false;
        }
        else
        {
            ui_image_manual_english.enabled = false;
            ui_image_manual_japanese.enabled = true;
        }
        ui_button_story_return.gameObject.SetActive(true);
    }
}
