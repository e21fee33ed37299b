/*
 * Runs one side of a two-army battle: the object named platoon1 becomes the player side and
 * platoon2 the AI side, and later branches key off platoon_identify. Start wires scene UI, reads
 * stage and upgrade tables from static game_manager fields and places the boss through
 * stage_game_parameter_set; the first Update spawns the fighter grid. Each later frame runs supply
 * and barrier cooldowns, a once-per-second HUD and AI-planning block, boss movement, the win or
 * loss outcome, the final-battle switch and the ending. The two instances read each other's
 * boss_life and goal distance, and share fighter counts through game_manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

/// <summary>
/// Two instances run at the same time and reach each other through user_platoon_ctl and
/// ai_platoon_ctl. Most fields are public so that the opposite instance can read or overwrite them,
/// as the final-battle setup and the AI planner do.
/// </summary>
public class platoon_ctl : MonoBehaviour
{
	/// <summary>
	/// Cloned for the first-frame grid and for every supply wave. Each clone needs a
	/// SpriteRenderer, because its colour is set right after instantiation.
	/// </summary>
	public GameObject prefab_people;			// 自軍及び敵軍
	public GameObject g_enemy_boss;				// 相手ボス
	/// <summary>
	/// For the player this is found by name in Start. For the AI it is replaced by an instance of
	/// g_my_body1, 2 or 3, picked by boss type. Distances, fighter counts and goal checks use this
	/// body's position, while the movement code moves this object's own transform.
	/// </summary>
	public GameObject g_my_body;				// 自軍ボス自身
	public GameObject g_my_body1;				// 自軍ボス自身
	public GameObject g_my_body2;				// 自軍ボス自身
	public GameObject g_my_body3;				// 自軍ボス自身
	/// <summary>
	/// Moved to supply spawn points, to the tower explosion points and above the final-battle boss.
	/// It is parked at y -10000 once the ending is past its explosions.
	/// </summary>
	public GameObject g_watched_object;			// taldatia caemra目標物
	public GameObject g_boss_target;			// 自軍ボスの目標物
	public GameObject g_fighter_target;			// 自軍戦士の目標物
	/// <summary>
	/// Refreshed once a second to the nearest opposing fighter if that fighter is within 100 units,
	/// or set to null when the nearest is farther. If no opposing fighter exists, the previous
	/// value is kept.
	/// </summary>
	public GameObject g_homing_fighter_target;	// 自軍戦士のホーミング目標物
	public GameObject g_kyoshin;				// 暗黒巨神兵
	public GameObject g_kyoshin2;				// 暗黒巨神兵
	public GameObject g_magic_source;			// 自軍ボスの魔法発射源
	public GameObject g_barrier;				// 自軍ボスの防御魔法
	public GameObject prefab_goal_effect;		// ゴール効果エフェクト
	public GameObject prefab_kyoshin;			// 暗黒巨神兵
	public GameObject g_ui_command_panel;		// taldatia command_Panel
	public GameObject g_ui_rescue_panel;		// taldatia command_Panel
	public GameObject g_goal_object;                // taldatia
	public GameObject g_black_tower;			// taldatia black_tower
	public GameObject prefab_tower_explosion;	// taldatia effect_explosion
	public GameObject blacktower_exp_point1;	// taldatia blacktower 爆発ポイント１
	public GameObject blacktower_exp_point2;	// taldatia blacktower 爆発ポイント2
	public GameObject blacktower_exp_point3;	// taldatia blacktower 爆発ポイント3
	public GameObject blacktower_exp_point4;	// taldatia blacktower 爆発ポイント4
	public GameObject blacktower_exp_point5;	// taldatia blacktower 爆発ポイント5
	public GameObject blacktower_exp_point6;	// taldatia blacktower 爆発ポイント6
	public GameObject blacktower_exp_point7;	// taldatia blacktower 爆発ポイント7
	public GameObject blacktower_exp_point8;	// taldatia blacktower 爆発ポイント8
	public GameObject blacktower_exp_point9;	// taldatia blacktower 爆発ポイント9
	public GameObject prefab_tower_smoke;		// taldatia effect_explosion
	public Button ui_button_fighter_command;	// 戦闘部隊コマンドボタン
	public Button ui_button_gather_up;			// 緊急集合コマンドボタン
	public Button ui_button_rescue_command;		// 緊急救難コマンドボタン
	public Button ui_button_enemyview;			// 敵監視コマンドボタン
	public Button ui_button_stay;				// その場待機コマンドボタン
	public Button ui_button_forward;			// 縦列前進コマンドボタン
	public Button ui_button_strait;				// 横列広略コマンドボタン
	public Button ui_button_wide;				// 全方位防御コマンドボタン
	public Button ui_button_compact;			// 生存競争コマンドボタン
	public Button ui_button_halfattack;			// 半攻半守コマンドボタン
	public Button ui_button_time_extention;		// 時間延長救難コマンドボタン
	public Button ui_button_ability_extention;	// 能力復活救難コマンドボタン
	public Button ui_button_life_extention;		// 生命回復救難コマンドボタン
	public Button ui_button_exit_game;			// 戦闘終了コマンドボタン
	public Button ui_button_barrier;			// バリア魔法ボタン
	public Button ui_button_supply;				// 兵員補充ボタン
	public Button ui_button_gun_fire;			// 隕石魔法ボタン
	public Button ui_button_magic_win;			// taldatia 魔法勝利ボタン
	public Button ui_button_magic_death;		// taldatia 魔法死亡ボタン
	public Slider ui_slider_my_life;			// 自軍ボス生命値
	public Slider ui_slider_enemy_life;         // 敵軍ボス生命値
	public Slider ui_slider_my_ability;         // 自軍ボス能力値
	public Slider ui_slider_enemy_ability;      // 敵軍ボス能力値
	public Slider ui_slider_my_fighter;         // 自軍戦士数スライダー
	public Slider ui_slider_enemy_fighter;      // 敵軍戦士数スライダー
	public Image ui_image_supply_cover;			// 兵員補充スタンバイ用イメージカバー
	public Image ui_image_barrier_cover;		// バリア魔法スタンバイ用イメージカバー
	public Image ui_image_end_picture;
	public Image ui_image_time_rescue_cover;	// 時間延長救難コマンドボタンカバー
	public Image ui_image_ability_rescue_cover;	// 能力復活救難コマンドボタンカバー
	public Image ui_image_life_rescue_cover;	// 生命回復救難コマンドボタンカバー
	public Text ui_text_supply_waittime;		// 補充魔法スタンバイ時間表示
	public Text ui_text_barrier_waittime;		// バリア魔法スタンバイ時間表示
	public Text ui_text_user_fighter_num;		//自軍夫数
	public Text ui_text_ai_fighter_num;			//敵軍夫数
	public Text ui_text_user_ability_num;		//自軍指揮官能力値数
	public Text ui_text_ai_ability_num;			//敵軍指揮官能力値数
	public Text ui_text_user_life_num;			//自軍指揮官生命値数
	public Text ui_text_ai_life_num;			//敵軍指揮官生命値数
	public Text ui_text_explain_rescure;		//救助魔法スタンバイ時間表示
	public Text ui_text_final_battle_end_title;			//最終戦闘終了時タイトル表示
	public Text ui_text_battle_end_description;			//最終戦闘終了時内容表示
	public Color user_fighter_color;			// 自軍の色
	public Color ai_fighter_color;				// 敵軍の色
	public LayerMask terrain_layer_mask;		// 段差チェック用
	/// <summary>
	/// Assigned only on the AI instance, where it holds the player's controller. The AI planner
	/// reads the player's boss_life and distance_to_opposite_goal through it.
	/// </summary>
	public platoon_ctl user_platoon_ctl;		// 相手（自分から見ての）platoon_ctl
	/// <summary>
	/// Assigned only on the player instance, where it holds the AI's controller. The outcome checks
	/// read the AI's boss_life through it, and the final-battle setup writes to it.
	/// </summary>
	public platoon_ctl ai_platoon_ctl;			// 相手（相手から見ての）platoon_ctl
	public boss_collision_ctl my_body_collision_ctl;	// 自分のbossbodyコリジョンコントロール
	/// <summary>
	/// Root position captured near the end of Start, after stage_game_parameter_set has moved the
	/// object. The first-frame fighter grid is centred on this point.
	/// </summary>
	public float original_x;
	public float original_z;
	public float boss_height_zero;		// 初期標高
	/// <summary>
	/// Distance from the body to goal_position, refreshed once a second. It starts at 1000, so the
	/// AI planner treats the player as far from the goal until the first refresh.
	/// </summary>
	public float distance_to_opposite_goal;     // 相手のゴールへの距離
	/// <summary>
	/// Half-size of the starting grid. The spawn loops run from -n to n-1, so n = 5 gives 10 × 10 =
	/// 100 fighters.
	/// </summary>
	public int max_object_number_x;		// ｘ方向に並ぶオブジェクト数
	public int max_object_number_z;		// ｚ方向に並ぶオブジェクト数
	public int current_stage_select;    // 各ステージ番号
	public int game_mode;               // 運用モードスイッチ
	/// <summary>
	/// A value of 1 lets a goal-effect branch run once. The branch sets it to 0, or to 3 for the
	/// final goal. The final-battle setters then set it to 1 on the player side and to 2 on the AI
	/// side.
	/// </summary>
	public int goal_effect_enable;      // ゴール効果敵勝利エフェクトのスイッチ
	public float max_area_range;		// areaの範囲初期値（大きめ）
	public float inter_distance;		// オブジェクト間の間隔
	public float move_speed;			// 移動スピード
	public float move_speed_original;	// 移動スピードオリジナル
	/// <summary>
	/// Zero marks the first Update, which builds the fighter grid. After that it grows by deltaTime
	/// every frame and drives the giant spawn, the AI phases and the countdown warnings.
	/// </summary>
	public float all_time;				// 全体時間の測定用変数
	public float command_time;			// 指揮コマンド時間の測定用変数
	public float my_boss_current_speed; // bossの現在スピード
	public float game_result_display_time;  // ゲーム終了時の結果表示時間
	public Text command_time_text;      // デバック用テキスト
	public Text ui_game_result_text;    // ゲーム終了状態
	public Text ui_nokori_time_text;    // 戦闘残時間
	public Text ui_game_result_detail_text;    // ゲーム終了状態の説明
	/// <summary>
	/// This class writes 1 to 6, 9 and 10 from its command methods, and 1, 3, 4, 6, 7, 8, 10, 11,
	/// 12 and 15 from the AI planner. The AI instance starts with a random value from 0 to 5.
	/// </summary>
	public int platoon_command;         // 1～６までのコマンドバッファ
	/// <summary>
	/// Stays 0 if the object name matches neither platoon name. Almost every branch in Update tests
	/// this value.
	/// </summary>
	public int platoon_identify;        // 自軍(1）か、相手（2）を識別するスイッチ
	/// <summary>
	/// Counts only the fighters created by the first-frame grid. Supply waves raise the
	/// game_manager counters instead.
	/// </summary>
	public int fighter_number;          // 自軍夫数のカウンター
	/// <summary>
	/// Losses are measured against this value: start_fighter_number minus the live game_manager
	/// count. That difference gates both supply paths.
	/// </summary>
	public int start_fighter_number;	// 初期配置時の夫数の控え
	public int ai_terrain_collision_detect;	// 地形衝突検知
	public float boss_life;				// bossの体力値
	public float boss_strength;			// bossの攻撃力
	public float boss_defence;			// bossの守備力
	public float boss_stamina;			// bossのスタミナ（移動スピード補正係数）
	public float pos_target_x;			// 目標の座標
	public float pos_target_z;			// 目標の座標
	public float pos_target_range;		// 目標の距離
	public float rotate_speed;			// 自然回転
	public float my_ability;			// 指揮官能力値
	/// <summary>
	/// Seconds shown on the HUD. It starts equal to the giant spawn time, counts down to a floor of
	/// zero, and grows with the time rescue, the final-battle switch and the ending.
	/// </summary>
	public float nokori_time;			// 戦闘残時間
	/// <summary>
	/// Set to 1 when the AI boss hits a terrain step. It is consumed in the same frame, which
	/// starts a 5-second sidestep toward collision_pos_target.
	/// </summary>
	private int target_change_request;	// 目標座標変更リクエスト
	private int k_num;					// カウンタ校正
	private int die_voice_once_ena;		// bos_die_soundが一回しか鳴らないようにするためのスイッチ
	private int fighter_sound_enable_flag;// fighter_soundをstopするためのスイッチ
	/// <summary>
	/// Player supply uses left. Each accepted request costs one use and supply_ability_comsume of
	/// ability.
	/// </summary>
	private int add_fighter_operation_number;	// 兵員補充の策の残り数
	/// <summary>
	/// Set once a second from three terrain samples. The next forward move shifts the boss 1.3
	/// units sideways by this sign, then clears the value.
	/// </summary>
	private int wall_walk_status;       // 壁に沿って歩行処理過態スイッチ
	/// <summary>
	/// Reaches 1 second to trigger the periodic block. It starts at 0.5 for the player and 0 for
	/// the AI, so the two sides run that block half a second apart.
	/// </summary>
	private float second_timer;			// 1秒に１回判定するためのタイマー
	/// <summary>
	/// Stays 0 until the giant spawns. It then grows by 0.1 per second from 0.1 up to 1, so the
	/// giant reaches full size 9 seconds after it appears.
	/// </summary>
	private float kyoshin_scale;		// 巨神兵の大きさ
	public float enemy_shot_timer;	// ショットタイマー
	public float enemy_shot_interval;	// ショットインターバル１
	public float enemy_shot_interval2;	// ショットインターバル２
	/// <summary>
	/// Time spent in each state: state 1 lasts 4 s, state 2 lasts enemy_shot_interval2 (3 s), state
	/// 3 lasts 4 s. State 0 moves on once the meteor timer passes enemy_shot_interval.
	/// </summary>
	public int enemy_shot_ready;		// 0->turning,1>approaching,2-->looking,3->Final_turning
	/// <summary>
	/// Copies the body collision controller's goal flag on every frame the boss is alive. The AI
	/// instance reads the player's copy and drops its own life below zero when the player takes the
	/// goal.
	/// </summary>
	public int my_goal_get_flag;		// 自軍のゴール獲得の有無判定結果
	public int kyoshin_gen_enable;		// 巨神兵生成有効スイッチ
	public int kyoshin_voice_once_ena;	// 巨神兵声スイッチ１
	public int kyoshin_voice_once_ena2;	// 巨神兵声スイッチ２
	private float boss_height;          // bossが乗っている地表標高
	private float boss_next_height;     // bossが１秒後に乗る予定の場所の標高
	private float boss_collision_escape_timer; // bossの地形衝突時の回避用タイマー
	/// <summary>
	/// Snapshot taken on every frame while both bosses live. On stage 9, once the AI boss is down,
	/// the player's life is held at this value.
	/// </summary>
	private float last_active_boss_life;	// 最終戦生存時のボス体力保存用
	public float meteo_level;			// 隕石魔法の強さ
	public float meteo_fire_waittime;	// 隕石魔法の発射待ち時間
	public float meteo_fire_range;		// 隕石発射の射程
	public float kyoshin_time;			// 巨神兵実行時間計測用
	public float nearest_fighter_distance;	// 最も近接している相手との距離
	public float current_fight_sound_select;	// 戦闘音選択スイッチの現在の状態
	public float short_result_display_timer;	// 短い時間の戦闘結果表示の時間計測用
	public int fighter_number_50m;      // 自軍夫数のカウンター
	public int fighter_number_30m;      // 自軍夫数のカウンター
	public int fighter_number_10m;      // 自軍夫数のカウンター
	public int fighter_number_80m;		// 自軍夫数のカウンター
	public int end_scene_enable;		// ゴール後の終了イベント用スイッチ
	/// <summary>
	/// Step index of the tower ending. Each step fires only when this holds the previous step's
	/// value, so every explosion runs once and in order even though each time window covers many
	/// frames.
	/// </summary>
	public int end_scene_exp_id;		// 終了イベント順序計測
	public int end_scene_timer_enable;	// タワー爆発タイミング調整用スイッチ
	/// <summary>
	/// Set by On_Add_Fighter for the player, or briefly by the AI retry loop. It stays at 1 until
	/// the supply conditions hold, so a request made too early is carried out later.
	/// </summary>
	public int add_fighter_request;		// taldatia 兵員補充リクエストで救助行動へ切り替わったかどうかの判定用
	/// <summary>
	/// Becomes 1 when the cooldown timer passes add_fighter_enable_timer_set. A successful
	/// add_fighter sets it back to 0 and restarts the wait.
	/// </summary>
	public int add_fighter_enable;		// taldatia 兵員補充許可フラグ
	/// <summary>
	/// Set to 36 in Start. It is both the number of losses a supply needs and the size of one 6 × 6
	/// supply wave.
	/// </summary>
	public int add_fighter_number;		// taldatia 兵員補充実行時の兵員数（ポンッと呼び出して兵員リストに追加する人数）
	/// <summary>
	/// Supply waves left for the AI. add_fighter refuses an AI wave when this is 0 or less.
	/// </summary>
	public int ai_fighter_add_number;	// taldatia ai兵員補充指令数の上限
	public int add_fighter_number1;		// taldatia 兵員補充数のカウント
	public int add_fighter_number2;		// taldatia 兵員補充数のカウント
	public int time_rescue_enable;		// taldatia 時間延長魔法使用可能スイッチ
	public int ability_rescue_enable;	// taldatia 能力復活魔法使用可能スイッチ
	public int life_rescue_enable;		// taldatia 生命回復魔法使用可能スイッチ
	public int final_battle_stage_set_enable;	// FINAL BATTLE発動時のset判定用
	private float add_fighter_enable_timer;	// 兵員補充enable用のタイマー
	private float add_fighter_enable_timer_set;	// 兵員補充enable用のタイマーのset値
	private float ai_terrain_collision_detect_timer;	// ai地形衝突検知用のタイマー
	private float target_change_request_timer;
	public float gen_pos1_x;			// 兵員補充時の生成位置ｘ
	public float gen_pos1_z;			// 兵員補充時の生成位置ｚ
	/// <summary>
	/// While positive, the player boss is pushed away from the enemy instead of walking. This class
	/// only counts it down by deltaTime.
	/// </summary>
	public float get_boss_hit_damage;   // ビード反転防止用
	/// <summary>
	/// Spent by supply and barrier, and refilled once a second on the player side by the
	/// ring-leader level or by the ability rescue. In those refill steps it is capped at
	/// my_ability_max.
	/// </summary>
	public float boss_ability;			// 現在の指揮官能力値

	private Vector3 goal_position;		// ゴール座標
	private Vector3 current_target_1sec_position;   // 1秒先の目標座標保持用
	private Vector3 collision_pos_target;	// 地形衝突検知時の目標座標
	private Vector3 prior_my_position;	// ビード反転防止用の自分の位置
	private Vector3 prior_enemy_position;	// ビード反転防止用の相手の位置
	private Vector3 command_panel_original_pos;	//taldatia コマンドパネルコマンドオリジナル位置
	private Vector3 rescue_panel_original_pos;	//taldatia コマンドパネルコマンドオリジナル位置
	public int ai_strategy_aggresive;	// AIの戦術が攻撃的かどうかのフラグ
	public int ai_boss_dangerous;       // aiが危険な混戦状態で無いかどうかのスイッチ
	/// <summary>
	/// 1 to 3 on stages with a meteor level above 0.5, otherwise 1 or 2. Entering a phase rerolls
	/// ai_strategy_aggresive once.
	/// </summary>
	public int current_time_phase;	    // ゲームフェーズ
	public int preor_time_phase;	    // 前のゲームフェーズ# taldatia
	public int barrier_enable;          // バリア魔法兵員判定
	public int fighter_level;           // 兵士のレベル
	private float ai_strategy_timer;    // AI戦術を変更するための経過時間
	private float preor_boss_life;	    // 前回ボス体力値# taldatia
	private float delta_boss_life;      // 今回と前回のボス体力値の差分# taldatia
	private float barrier_size;			// バリアのサイズ# taldatia
	private float barrier_timer;        // バリア魔法持続時間
	private float barrier_interval_timer;   // バリア魔法時間インターバル
	private float barrier_interval_timer_set;   // バリア魔法時間で何回出せるかの設定値
	private float my_life_max;          // 自軍生命力最大値# taldatia
	private float my_ability_max;		// 自軍能力値最大値# taldatia
	private float enemy_life_max;		// 敵軍生命力最大値# taldatia
	private float enemy_ability_max;	// 喧軍能力値最大値#taldatia
	private float barrier_timer_init;   // バリア魔法時間初期値
	private float end_scene_enable_timer;	// 終了演出用のタイマー
	private float my_defence_power;     // bossの防御力
	private float my_speed_factor;      // bossの移動性能補正係数
	/// <summary>
	/// Speed multiplier, 1 by default. Once the enemy commander is down it becomes 5 /
	/// my_speed_factor.
	/// </summary>
	private float my_boss_move_fast;	// 移動補正係数
	private float my_fighter_loss;		// 自軍戦士喪失判定変数
	private float kyoshin_generate_time;	// ゲーム時間#各時間帯を設定する。
	/// <summary>
	/// Ability cost of one supply: 500 / (leader level + 5). Level 1 gives about 83 and level 5
	/// gives 50.
	/// </summary>
	private float supply_ability_comsume;   // 補充シールド消費値 fw
	/// <summary>
	/// Ability cost of one barrier: the defence-ring base (500 to 1500) divided by (leader level +
	/// 5). For example, defence 3 with leader 1 gives 1000 / 6, about 167.
	/// </summary>
	private float defence_ability_comsure;  // バリアーシールド防御値 fw
	/// <summary>
	/// Countdown between AI supply attempts. It is reset to 2 s after each attempt.
	/// </summary>
	private float ai_fighter_add_timer2;	// aiが補充を繰り返し実施する間隔
	private float command_panel_display_timer;	//taldatia
	private float rescue_panel_display_timer;   //taldatia
	private int lose_sound_oneshot_ena;	//負け音声を１回しか発生させないようにする
	private int preor_platoon_command;	// 前回のコマンド
	private int ai_crowd_voice_sel;		// AI命令発話の場合分け
	/// <summary>
	/// Takes the values 0 to 3 as the countdown passes 60, 30 and 10 seconds, so each warning sound
	/// plays once. Extending time past 60 s resets it to 0, and the warnings can play again.
	/// </summary>
	private int left_time_flag;			// taldatia 戦闘終了までの残り時間
	/// <summary>
	/// 0 means closed, 1 means the opening sound has played and 2 means the closing sound has
	/// played. This keeps each sound to one play per opening.
	/// </summary>
	private int command_panel_sound_status;	//taldatia コマンドパネルsound状態
	private int rescue_panel_sound_status;	//taldatia コマンドパネルsound状態
	private float panel_command_transfer;	//taldatia パネル随時位置修正
	private float panel_rescue_transfer;	//taldatia パネル随時位置修正
	private float command_panel_display_settime;	//taldatia
	private float rescue_panel_display_settime;	    //taldatia
	private float final_battle_announce_timer;  // 最終戦告知時間計測用タイマー
	/// <summary>
	/// Starts at 3. On the AI side it is replaced by this stage's battle count and selects the
	/// fighter-level bonus.
	/// </summary>
	private int enemy_enhance_ticket;	//taldatia 周回数
	private int this_stage_number_of_battle;//taldatia 現在ステージでの挑戦回数

	//サウンド関連
	private AudioSource sound_fight1;			// 戦闘音１
	/// <summary>
	/// The four fight sources are tried in turn by On_fighter_sound, so up to four clips can
	/// overlap.
	/// </summary>
	private AudioSource sound_fight2;			// 戦闘音２
	private AudioSource sound_fight3;			// 戦闘音３
	private AudioSource sound_fight4;			// 戦闘音４
	private AudioSource sound_boss_die;			// ボス死亡音
	private AudioSource sound_kyoshin;			// 巨神兵音
	private AudioSource sound_stage_clear;		// ゴール音（恐ろしげな死亡音）
	private AudioSource sound_crowd_voice1;		// 味方民衆応援音
	private AudioSource sound_crowd_voice2;		// 味方民衆応援音
	private AudioSource sound_crowd_voice3;		// 味方民衆応援音
	private AudioSource sound_crowd_goal;		// 味方民衆ゴール歓声
	private AudioSource sound_crowd_wow1;		// 味方民衆WOW音
	private AudioSource sound_crowd_wow2;		// 味方民衆WOW音
	private AudioSource sound_battle_start;		// 戦闘開始音
	private AudioSource sound_all_defense;		// 全方位防御発声
	private AudioSource sound_all_attack;		// 全員突撃発声
	private AudioSource sound_half_attack;		// 半攻半守発声
	private AudioSource sound_straight_line;	// 縦列前進発声
	private AudioSource sound_wide_spread;		// 横列広開発声
	private AudioSource sound_all_stay;			// 全員待機発声
	private AudioSource sound_time_extended;	// 時間延長発声
	private AudioSource sound_ability_extended;	// 能力復活発声
	private AudioSource sound_life_extended;	// 生命復活発声
	private AudioSource sound_gather_up;		// 緊急集合発声

	/// <summary>
	/// These four and the command voice clips above are assigned only on the player instance.
	/// </summary>
	private AudioSource sound_60sec_left;		//taldatia 残り60秒発声
	private AudioSource sound_30sec_left;		//taldatia 残り30秒発声
	private AudioSource sound_10sec_left;		//taldatia 残り10秒発声
	private AudioSource sound_fast_zing;		//taldatia fastジンッ音

	//-----------------------------------


	void Start()
	{
		// Both values come from static game_manager fields, so those must hold the chosen stage
		// and mode before this scene loads.
		current_stage_select = game_manager.gamegod_current_stage;	// ゲームモデルからステージ情報取得
		game_mode = game_manager.gamegod_game_mode;                 // ゲームモードを取り込む

		platoon_identify = 0;
		my_goal_get_flag = 0;
		// Defaults used when the ring-leader level matches none of the cases below. The player
		// branch overwrites them for levels 1 to 5.
		my_life_max = 1000f;
		enemy_life_max = 1000f;
		my_ability_max = 1000f;
		enemy_ability_max = 1000f;
		boss_ability = 800f;
		lose_sound_oneshot_ena = 1;
		ai_crowd_voice_sel = 0;
		final_battle_announce_timer = 10f;
		final_battle_stage_set_enable = 1;
		short_result_display_timer = 0f;
		end_scene_enable = 0;
		end_scene_enable_timer = 0f;
		wall_walk_status = 0;
		// Looked up by both instances. The final-battle setters later move this object to the
		// stage 10 goal.
		g_goal_object = GameObject.Find ("goal_sclpt");
		enemy_enhance_ticket = 3 ;

		// The object's name alone decides the role. The player branch resolves the HUD and panels,
		// and the AI branch reads the enemy tables for the current stage.
		if(this.name=="platoon1")
		{
			user_fighter_color = new Color(0.2f,0.4f,0.8f);		// 濃い青
			g_my_body = GameObject.Find("Priest03");			// シーン上で名前検索してオブジェクト取得
			platoon_identify = 1;
			g_enemy_boss = GameObject.Find("platoon2");
			// From here on, the player reads the AI boss's life through this reference. This needs
			// the platoon2 object to be in the scene.
			ai_platoon_ctl = g_enemy_boss.GetComponent<platoon_ctl>();
			second_timer = 0.5f;
			g_magic_source = GameObject.Find("my_magic_source");
			g_barrier = GameObject.Find("barrier_doom");
			// The barrier is hidden by moving it far below the terrain instead of deactivating it.
			// Barrier use moves it back next to the body.
			g_barrier.transform.position = new Vector3( 0f, -10000f, 0f );
			// Reset here and filled in by the first Update, once the grid has been counted.
			game_manager.gamegod_current_user_fighter_max_number = 0;
			game_manager.gamegod_rescue_extention_time = 0f;


			//taldatia
			ui_text_explain_rescure = GameObject.Find("Text_explain_rescure").GetComponent<Text>();
			ui_text_final_battle_end_title = GameObject.Find("Text_final_battle_end_title").GetComponent<Text>();
			ui_text_battle_end_description = GameObject.Find("Text_final_battle_end_description").GetComponent<Text>();
			ui_button_magic_win = GameObject.Find("Button_magic_win").GetComponent<Button>();
			ui_button_magic_death = GameObject.Find("Button_magic_death").GetComponent<Button>();
			// Mode 5 shows the instant-win and instant-death buttons. The same mode value makes
			// Update write debug text.
			if (game_manager.gamegod_game_mode != 5) {
				Debug.Log ("********** debug_mode_off!!");
				ui_button_magic_win.gameObject.SetActive(false);
				ui_button_magic_death.gameObject.SetActive(false);
			} else {
				Debug.Log ("********** debug_mode_ON!!");
				ui_button_magic_win.gameObject.SetActive(true);
				ui_button_magic_death.gameObject.SetActive(true);
			}

			// Language 0 selects English text and 1 selects Japanese. These ending texts are
			// prepared now and kept hidden until the final goal is reached.
			if(game_manager.gamegod_system_language == 0){
				ui_text_final_battle_end_title.text = "YOU WON BATTLE OF RINGS!!";
				ui_text_battle_end_description.text = "You saved the White City!\n\nYou won every battle field.\nThank you for saving the city！\n\nThe main story was over, but you can fight battles again.\nPlease enjoy additional battles if you like.\n\nBack to Menu after a few minutes. Wait a moment.";
			}else {
				ui_text_final_battle_end_title.text = "指輪戦争に勝利しました！！";
				ui_text_battle_end_description.text = "白都市を守りぬくことができました！！\n\nあなたは全ステージクリアを達成しました。\n大変厳しい戦いを勝ち抜いてくれてありがとう！\n大勝負は終了しましたが、各戦場での戦いは可能です。\nもし良ければこれからも各戦場で楽しんでいって下さい。\n\n\n数分後にメニューに戻りますのでお待ち下さい。";
			}
			ui_text_final_battle_end_title.gameObject.SetActive(false);
			ui_text_battle_end_description.gameObject.SetActive(false);

			// Only the Japanese setting rewrites the button labels. The English labels come from
			// the scene as they are.
			if(game_manager.gamegod_system_language == 1){
				GameObject.Find("Button_fighter_command").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "戦闘部隊\nコマンド";
				GameObject.Find("Button_gather_up").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "緊急集合\nコマンド";
				GameObject.Find("Button_rescue_command").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "緊急救援\nコマンド";
				GameObject.Find("Button_enemyview").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "敵監視\nコマンド";
				GameObject.Find("Button_stay").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "その場待機\nコマンド";
				GameObject.Find("Button_forward").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "縦列前進\nコマンド";
				GameObject.Find("Button_wide").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "横列展開\nコマンド";
				GameObject.Find("Button_strait").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "全員守備\nコマンド";
				GameObject.Find("Button_compact").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "全員突撃\nコマンド";
				GameObject.Find("Button_halfattack").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "半攻半守\nコマンド";
				GameObject.Find("Button_time_extention").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "時間延長\n緊急救援";
				GameObject.Find("Button_ability_extention").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "能力復活\n緊急救援";
				GameObject.Find("Button_life_extention").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "生命復活\n緊急救援";
				GameObject.Find("Button_exit_game").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "緊急終了\n（敗走）";
				GameObject.Find("Button_barrier").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "バリア\n防御";
				GameObject.Find("Button_supply").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "戦士\n援軍";
				GameObject.Find("Button_gun_fire").transform.FindChild("Text").gameObject.GetComponent<Text>().text = "隕石\n魔法";
				ui_text_explain_rescure.text = "戦闘開始前に広告ビデオ視聴により\n支援コマンドが使用可能となります";
			}

			int temp_ring_leader = game_manager.gamegod_my_ring_leader;

			// Each ring-leader level scales life and ability by 1000 and raises defence and speed.
			// Level 2, for example, gives 2000 life, 2000 ability, defence 20 and speed factor
			// 1.5.
			if (temp_ring_leader == 1) {
				my_life_max = 1000f;
				my_ability_max = 1000f;
				my_defence_power = 10f;
				my_speed_factor = 1f;
			} else if (temp_ring_leader == 2) {
				my_life_max = 2000f;
				my_ability_max = 2000f;
				my_defence_power = 20f;
				my_speed_factor = 1.5f;
			} else if (temp_ring_leader == 3) {
				my_life_max = 3000f;
				my_ability_max = 3000f;
				my_defence_power = 40f;
				my_speed_factor = 2f;
			} else if (temp_ring_leader == 4) {
				my_life_max = 4000f;
				my_ability_max = 4000f;
				my_defence_power = 70f;
				my_speed_factor = 3f;
			} else if (temp_ring_leader == 5) {
				my_life_max = 5000f;
				my_ability_max = 5000f;
				my_defence_power = 100f;
				my_speed_factor = 4f;
			}

			//		追加広告視聴による能力アップ
			if(game_manager.gamegod_ads_nextstage_enhance > 1f){
				if (current_stage_select <= 3) {
					my_speed_factor *= 1.6f; 
				} else {
					my_speed_factor *= 1.3f; 
				}
			} else {
				my_speed_factor *= 1f; 
			}

			// Published so other code can read the same maxima.
			game_manager.gamegod_my_life_max = my_life_max;
			game_manager.gamegod_my_ability_max = my_ability_max;

			fighter_level = game_manager.gamegod_my_ring_fighter;       // ファイターレベルはフィールド定義であることに注意。
			Debug.Log ("my fighter_level = " + fighter_level.ToString ());
			// The player boss starts with full life and ability.
			boss_life = my_life_max;
			boss_ability = my_ability_max;
			boss_defence = my_defence_power;
			boss_strength = 100f;
			my_boss_move_fast = 1f;

			//		taldatia 兵員補充パワーアップ

			this.ui_button_supply = GameObject.Find("Button_supply").GetComponent<Button>();
			this.ui_image_supply_cover = GameObject.Find ("Image_supply_cover").GetComponent<Image>();			
			this.ui_text_supply_waittime = GameObject.Find ("Text_supply_waittime").GetComponent<Text>();
			// Supply level 0 hides the button, cover and wait text. Higher levels give more uses:
			// 2, 3, 5, 10 or 20.
			if (game_manager.gamegod_my_ring_supply == 0) {
				this.ui_button_supply.gameObject.SetActive(false);
				this.ui_image_supply_cover.gameObject.SetActive(false);
				this.ui_text_supply_waittime.gameObject.SetActive(false);
			} else if (game_manager.gamegod_my_ring_supply == 1) {
				add_fighter_operation_number = 2;					// 兵員補充パワーアップ
				add_fighter_enable_timer_set = 60f;					// 兵員補充新遅延時間
				supply_ability_comsume = 500f / (game_manager.gamegod_my_ring_leader + 5);
			} else if (game_manager.gamegod_my_ring_supply == 2) {
				add_fighter_operation_number = 3;					// 兵員補充パワーアップ
				add_fighter_enable_timer_set = 30f;					// 兵員補充新遅延時間
				supply_ability_comsume = 500f / (game_manager.gamegod_my_ring_leader + 5);
			} else if (game_manager.gamegod_my_ring_supply == 3) {
				add_fighter_operation_number = 5;					// 兵員補充パワーアップ
				add_fighter_enable_timer_set = 15f;					// 兵員補充新遅延時間
				supply_ability_comsume = 500f / (game_manager.gamegod_my_ring_leader + 5);
			} else if (game_manager.gamegod_my_ring_supply == 4) {
				add_fighter_operation_number = 10;					// 兵員補充パワーアップ
				add_fighter_enable_timer_set = 6f;					// 兵員補充新遅延時間
				supply_ability_comsume = 500f / (game_manager.gamegod_my_ring_leader + 5);
			} else if (game_manager.gamegod_my_ring_supply == 5) {
				add_fighter_operation_number = 20;					// 兵員補充パワーアップ
				add_fighter_enable_timer_set = 3f;					// 兵員補充新遅延時間
				supply_ability_comsume = 500f / (game_manager.gamegod_my_ring_leader + 5);
			}


			//		taldatia barrier パワーアップ

			this.ui_button_barrier = GameObject.Find("Button_barrier").GetComponent<Button>();			
			this.ui_image_barrier_cover = GameObject.Find ("Image_barrier_cover").GetComponent<Image>();
			this.ui_text_barrier_waittime = GameObject.Find ("Text_barrier_waittime").GetComponent<Text>();
			// Higher defence levels give a longer barrier (1 to 5 s), a shorter interval (15 down
			// to 5 s), a smaller growth rate and a higher ability cost. Level 0 hides the button.
			if (game_manager.gamegod_my_ring_deffence == 0) {
				this.ui_button_barrier.gameObject.SetActive (false);
				this.ui_image_barrier_cover.gameObject.SetActive (false);
				this.ui_text_barrier_waittime.gameObject.SetActive (false);
			} else if (game_manager.gamegod_my_ring_deffence == 1) {
				barrier_timer_init = 1f;							// バリア時間初期値パワーアップ
				barrier_interval_timer_set = 15f;					// バリア時間間隔
				barrier_size = 7f;									// バリアサイズ
				defence_ability_comsure = 500f / (game_manager.gamegod_my_ring_leader + 5);
			} else if (game_manager.gamegod_my_ring_deffence == 2) {
				barrier_timer_init = 2f;							// バリア時間初期値パワーアップ
				barrier_interval_timer_set = 12f;					// バリア時間間隔
				barrier_size = 6f;									// バリアサイズ
				defence_ability_comsure = 750f / (game_manager.gamegod_my_ring_leader + 5);
			} else if (game_manager.gamegod_my_ring_deffence == 3) {
				barrier_timer_init = 3f;							// バリア時間初期値パワーアップ
				barrier_interval_timer_set = 10f;					// バリア時間間隔
				barrier_size = 5f;									// バリアサイズ
				defence_ability_comsure = 1000f / (game_manager.gamegod_my_ring_leader + 5);
			} else if (game_manager.gamegod_my_ring_deffence == 4) {
				barrier_timer_init = 4f;							// バリア時間初期値パワーアップ
				barrier_interval_timer_set = 7f;					// バリア時間間隔
				barrier_size = 4.3f;								// バリアサイズ
				defence_ability_comsure = 1250f / (game_manager.gamegod_my_ring_leader + 5);
			} else if (game_manager.gamegod_my_ring_deffence == 5) {
				barrier_timer_init = 5f;							// バリア時間初期値パワーアップ
				barrier_interval_timer_set = 5f;					// バリア時間間隔
				barrier_size = 4f;									// バリアサイズ
				defence_ability_comsure = 1500f / (game_manager.gamegod_my_ring_leader + 5);
			}

			this.ui_image_end_picture = GameObject.Find ("Image_ending_picture").GetComponent<Image>();
			this.ui_image_end_picture.enabled = false;

			g_black_tower = GameObject.Find("blacktower");

			// taldatia 追加テキスト表示
			this.ui_slider_my_life = GameObject.Find("Slider_myboss").GetComponent<Slider>();
			this.ui_slider_my_ability = GameObject.Find("Slider_myability").GetComponent<Slider>();
			this.ui_slider_my_fighter = GameObject.Find("Slider_myfighter").GetComponent<Slider>();

			// Bar width is the maximum divided by 10. A 3000-life leader gets a 300-pixel bar.
			this.ui_slider_my_life.GetComponent<RectTransform> ().sizeDelta = new Vector2 (my_life_max / 10, 20);
			this.ui_slider_my_ability.GetComponent<RectTransform> ().sizeDelta = new Vector2 (my_ability_max /10, 20);

			g_ui_command_panel = GameObject.Find("command_Panel");
			g_ui_rescue_panel = GameObject.Find("rescure_Panel");

			// The panels' original positions are stored before moving them, because the open
			// animation offsets from these stored values.
			command_panel_original_pos = g_ui_command_panel.transform.localPosition;
			rescue_panel_original_pos = g_ui_rescue_panel.transform.localPosition;
			// The panels stay offscreen by 10000 or 12000 units until their display methods bring
			// them back.
			g_ui_command_panel.transform.localPosition = command_panel_original_pos + new Vector3(10000f,0f,0f);
			g_ui_rescue_panel.transform.localPosition = rescue_panel_original_pos + new Vector3(12000f,0f,0f);
			command_panel_display_timer = 0f;
			rescue_panel_display_timer = 0f;

			this.ui_image_time_rescue_cover = GameObject.Find ("Image_time_ext_cover").GetComponent<Image>();
			this.ui_image_ability_rescue_cover = GameObject.Find ("Image_ability_ext_cover").GetComponent<Image>();
			this.ui_image_life_rescue_cover = GameObject.Find ("Image_life_ext_cover").GetComponent<Image>();
			// A rescue flag of 1 hides its cover. Any other value leaves the cover shown, blocking
			// the look of that button.
			time_rescue_enable = game_manager.gamegod_time_rescue_enable;
			ability_rescue_enable = game_manager.gamegod_ability_rescue_enable;
			life_rescue_enable = game_manager.gamegod_life_rescue_enable;

			if(time_rescue_enable == 1){
				this.ui_image_time_rescue_cover.enabled = false;
			}
			if(ability_rescue_enable == 1){
				this.ui_image_ability_rescue_cover.enabled = false;
			}
			if(life_rescue_enable == 1){
				this.ui_image_life_rescue_cover.enabled = false;
			}

			this.ui_game_result_text.text = string.Empty;
			this.ui_game_result_detail_text.text = string.Empty;
			panel_command_transfer = 0f;
			panel_rescue_transfer = 0f;
			// Each panel stays open for 3 s unless a command shortens it to 0.7 s.
			command_panel_display_settime = 3f;
			rescue_panel_display_settime = 3f;
			command_panel_sound_status = 0;
			rescue_panel_sound_status = 0;

			// taldatia 天空城爆発ポイントをここで取得
			blacktower_exp_point1 = GameObject.Find("blacktower_exp_point1");
			blacktower_exp_point2 = GameObject.Find("blacktower_exp_point2");
			blacktower_exp_point3 = GameObject.Find("blacktower_exp_point3");
			blacktower_exp_point4 = GameObject.Find("blacktower_exp_point4");
			blacktower_exp_point5 = GameObject.Find("blacktower_exp_point5");
			blacktower_exp_point6 = GameObject.Find("blacktower_exp_point6");
			blacktower_exp_point7 = GameObject.Find("blacktower_exp_point7");
			blacktower_exp_point8 = GameObject.Find("blacktower_exp_point8");
			blacktower_exp_point9 = GameObject.Find("blacktower_exp_point9");

		}
		else if(this.name=="platoon2")
		{
			platoon_identify = 2;
			g_enemy_boss = GameObject.Find("platoon1");
			user_platoon_ctl = g_enemy_boss.GetComponent<platoon_ctl>();
			// Moved each frame by the AI planner to the chosen destination.
			g_boss_target = GameObject.Find("boss_target");
			g_fighter_target = GameObject.Find("fighter_target");
			second_timer = 0f;
			g_magic_source = GameObject.Find("magic_source");

			this.ui_slider_enemy_life = GameObject.Find("Slider_enemyboss").GetComponent<Slider>();
			this.ui_slider_enemy_ability = GameObject.Find("Slider_enemyability").GetComponent<Slider>();
			this.ui_slider_enemy_fighter = GameObject.Find("Slider_enemyfighter").GetComponent<Slider>();

			//taldatia ステージ別のenemy能力設定をここで実施
			boss_life = 1000.0f * game_manager.gamegod_enemy_boss_level[current_stage_select];	// Lvが1上がると1000のlifeアップ
			boss_strength = 100f;
			boss_defence = 100f;
			boss_ability = 1000.0f * game_manager.gamegod_enemy_boss_level[current_stage_select];
			enemy_life_max = boss_life;
			enemy_ability_max = boss_ability;
			this.ui_slider_enemy_life.GetComponent<RectTransform> ().sizeDelta = new Vector2 (enemy_life_max / 10, 20);
			this.ui_slider_enemy_ability.GetComponent<RectTransform> ().sizeDelta = new Vector2 (enemy_ability_max /10, 20);
			// The first AI supply attempt comes 2 s after its conditions first hold.
			ai_fighter_add_timer2 = 2f;
			fighter_level = game_manager.gamegod_enemy_fighter_level[current_stage_select];
			game_manager.gamegod_current_ai_fighter_max_number = 0;
		}


		// Must run after the role branches: it needs platoon_identify and, for the player,
		// g_my_body. It also sets max_object_number and meteo_fire_waittime, which the code below
		// reads.
		stage_game_parameter_set ();

		// いったん仮想ステージスイッチとしてenemyのブロック数とfighterクラスを増やしてみる
		if (platoon_identify == 2) {

			Debug.Log ("stage_0_number = " + game_manager.gamegod_number_of_battle_stage0.ToString ());

			// Picks this stage's battle count from the ten per-stage counters. For stage numbers
			// outside 0 to 9 the count stays 0.
			if (current_stage_select == 0) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage0;
			}
			if (current_stage_select == 1) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage1;
			}
			if (current_stage_select == 2) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage2;
			}
			if (current_stage_select == 3) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage3;
			}
			if (current_stage_select == 4) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage4;
			}
			if (current_stage_select == 5) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage5;
			}
			if (current_stage_select == 6) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage6;
			}
			if (current_stage_select == 7) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage7;
			}
			if (current_stage_select == 8) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage8;
			}
			if (current_stage_select == 9) {
				this_stage_number_of_battle = game_manager.gamegod_number_of_battle_stage9;
			}
			enemy_enhance_ticket = this_stage_number_of_battle;

			// On repeat battles, smaller enemy formations grow one step on each axis. For example,
			// 6 grows to 7, so the grid goes from 12 × 12 = 144 to 14 × 14 = 196 fighters.
			if (game_manager.gamegod_enemy_fighter_set_number [current_stage_select] < 7 && this_stage_number_of_battle > 1) {
				max_object_number_x++;
				max_object_number_z++;
			}

			// Battle counts 0 to 4 keep the stage's base level, 5 to 8 add 1, and 9 or more add 2.
			// The result is capped at 5.
			if (enemy_enhance_ticket < 5) {
				fighter_level = game_manager.gamegod_enemy_fighter_level [current_stage_select];
			} else if (enemy_enhance_ticket < 9) {
				fighter_level = game_manager.gamegod_enemy_fighter_level [current_stage_select] + 1;
			} else {
				fighter_level = game_manager.gamegod_enemy_fighter_level [current_stage_select] + 2;
			}
			if (fighter_level > 5) {
				fighter_level = 5;
			}
		}
		//----------------------------------------
		my_body_collision_ctl = g_my_body.GetComponent<boss_collision_ctl>();

		my_boss_current_speed = 0;
		boss_stamina = 100;
		// The time left on the result screen before returning to the menu. Some outcome paths and
		// the final-battle setup change it.
		game_result_display_time = 15f;		//taldatia ゲーム勝利失敗時の終了画面表示時間を15秒へ（10→15）で。

		max_area_range = 100;
		inter_distance = 1;
		move_speed = 0.8f;
		if (platoon_identify == 2) {
			// The AI walks at 2 units per second without any stamina scaling. The player's 0.8 is
			// scaled by speed factor and stamina.
			move_speed = 2f;							// どこかでちょっと差をつけておかないと
		}
		// Stored so the AI can return to normal speed when its terrain-escape timer ends.
		move_speed_original = move_speed;
		rotate_speed = 20f;

		this.ui_text_user_fighter_num = GameObject.Find("text_my_fighter_num").GetComponent<Text>();
		this.ui_text_ai_fighter_num = GameObject.Find("text_enemy_fighter_num").GetComponent<Text>();
		this.ui_text_user_ability_num = GameObject.Find("text_my_ability_num").GetComponent<Text>();
		this.ui_text_ai_ability_num = GameObject.Find("text_enemy_ability_num").GetComponent<Text>();
		this.ui_text_user_life_num = GameObject.Find("text_my_life_num").GetComponent<Text>();
		this.ui_text_ai_life_num = GameObject.Find("text_enemy_life_num").GetComponent<Text>();

		pos_target_range = 100;
		fighter_number = 0;
		boss_collision_escape_timer = 0f;
		all_time = 0f;
		command_time = 0f;
		original_x = this.transform.position.x;
		original_z = this.transform.position.z;
		platoon_command = 0;		// プラトーンスタイルのスイッチ

		// The upper bound of Random.Range for ints is exclusive, so the AI starts with a command
		// from 0 to 5.
		if (platoon_identify == 2) {
			platoon_command = Random.Range(0, 6);
		}
		// A random starting target within ±100 on each axis. The planner overwrites it on its
		// first once-per-second pass.
		pos_target_x = pos_target_range * ( Random.value - 0.5f ) * 2 ;
		pos_target_z = pos_target_range * ( Random.value - 0.5f ) * 2 ;
		target_change_request = 0;
		enemy_shot_timer = 0f;
		// Uses the meteor wait that stage_game_parameter_set just loaded. Moving this line above
		// that call would leave it 0.
		enemy_shot_interval = meteo_fire_waittime;
		enemy_shot_interval2 = 3f;
		enemy_shot_ready = 0;
		nearest_fighter_distance = 10000.0f;	// １万ｍ先
		goal_effect_enable = 1;

		add_fighter_enable = 0;
		add_fighter_enable_timer = 0f;
		// Supply cooldown in seconds, counted at the top of Update. add_fighter restarts the count
		// after every wave.
		add_fighter_enable_timer_set = 15f;					// 兵員補充間隔時間
		add_fighter_number = 36;								// 兵員補充一回の数

		kyoshin_gen_enable = 1;
		kyoshin_scale = 0f;
		// The giant time and the HUD countdown start from the same table value, so the countdown
		// reaches zero as the giant appears.
		kyoshin_generate_time = game_manager.gamegod_enemy_kyoshin_time[current_stage_select];
		this.nokori_time = game_manager.gamegod_enemy_kyoshin_time[current_stage_select];


		//サウンド初期化
		AudioSource[] audios = GetComponents<AudioSource>();
		sound_fight1 = audios [0];
		sound_fight2 = audios [1];
		sound_fight3 = audios [2];
		sound_fight4 = audios [3];
		sound_boss_die = audios [4];
		sound_kyoshin = audios [5];
		sound_stage_clear = audios [6];
		sound_crowd_voice1 = audios [7];
		sound_crowd_voice2 = audios [8];
		sound_crowd_voice3 = audios [9];
		sound_crowd_goal = audios [10];
		sound_crowd_wow1 = audios [11];
		sound_crowd_wow2 = audios [12];
		if (platoon_identify == 1) {	// AIとの音声衝突を避けるために自軍だけが個別音声を実装
			sound_battle_start = audios [13];
			sound_all_defense = audios [14];
			sound_all_attack = audios [15];
			sound_half_attack = audios [16];
			sound_straight_line = audios [17];
			sound_wide_spread = audios [18];
			sound_all_stay = audios [19];
			sound_time_extended = audios [20];
			sound_ability_extended = audios [21];
			sound_life_extended = audios [22];
			sound_gather_up = audios [23];

			sound_60sec_left = audios [24];
			sound_30sec_left = audios [25];
			sound_10sec_left = audios [26];
			sound_fast_zing = audios [27];
		}
		// On_fighter_sound plays nothing once this flag is 0. Several outcome paths in Update
		// clear it.
		fighter_sound_enable_flag = 1;
		kyoshin_time = 0f;
		kyoshin_voice_once_ena = 1;
		kyoshin_voice_once_ena2 = 1;
		current_fight_sound_select = 0f;
		die_voice_once_ena = 1;
		distance_to_opposite_goal = 1000f;
		ai_terrain_collision_detect = 0;
		ai_terrain_collision_detect_timer = 0f;

		target_change_request_timer = 0f;
		barrier_timer = 0f;
		barrier_interval_timer = 0f;
		barrier_enable = 0;
		ai_strategy_aggresive = 0;
		// Start gives a 30% chance of aggressive play. The AI phase logic rerolls this later.
		if (Random.value > 0.7f) {ai_strategy_aggresive = 1;}		// 30%の確率でAIは攻撃的に振る舞う
		current_time_phase = 0;                     // 時刻フェーズ
		preor_time_phase = 0;	// taldatia preor phazeも初期化
		ai_boss_dangerous = 0;
		ai_strategy_timer = 0f;
		// Seeding the previous life with the current one makes the first frame's damage delta
		// zero.
		preor_boss_life = boss_life;				// taldatia 前回の体力をセット
		get_boss_hit_damage = 0f;
		// Starting positions for the recoil direction used while get_boss_hit_damage is positive.
		prior_my_position = this.transform.position;
		prior_enemy_position = g_enemy_boss.transform.position;

	}

	void Update()
	{
		//*****************************************
		//****************初期化********************
		//*****************************************
		if (all_time == 0f)
		{
			// Adding 250 and dividing by the terrain size turns world x and z into the 0 to 1
			// range that GetInterpolatedHeight expects. With a 500-wide terrain, for example, x =
			// 0 maps to 0.5.
			boss_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight(( this.transform.position.x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( this.transform.position.z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
			// bossの生成位置標高取得

			float temp_dir_angle = 0f;
			if (platoon_identify == 1) {
				temp_dir_angle = game_manager.gamegod_my_boss_angle [game_manager.gamegod_current_stage] * 0.01745f;	// rad変換植
			} else {
				temp_dir_angle = game_manager.gamegod_enemy_boss_angle [game_manager.gamegod_current_stage] * 0.01745f;	// rad変換植
			}
			int h;
			int g;

			// Builds a 2n × 2n grid at 1-unit spacing, 4 units above the ground at the boss. For
			// example, n = 5 places fighters from -5 to +4 around original_x and original_z.
			for (h = -max_object_number_z; h < max_object_number_z; h++)
			{
				for (g = -max_object_number_x; g < max_object_number_x; g++)
				{
					k_num = g;
					float offset_x = k_num * inter_distance;
					float offset_z = h * inter_distance;

					GameObject fighter;

					fighter = (GameObject)Instantiate( prefab_people, new Vector3( offset_x + original_x, 4 + boss_height, offset_z + original_z ), Quaternion.EulerAngles(new Vector3( 0f, 0f, 0f )));
					if (platoon_identify == 1) {
						fighter.GetComponent<SpriteRenderer> ().color = user_fighter_color + new Color (Random.value * 0.2f, Random.value * 0.2f, Random.value * 0.2f); 
						fighter.tag = "my_fighter";
						// Each fighter takes the next slot in the shared info array, and the
						// shared counter is the live fighter total used for losses.
						game_manager.gamegod_my_fighter_info [game_manager.gamegod_my_fighter_number] = 1;
						game_manager.gamegod_my_fighter_number++;
					} else {
						// Enemy colour fades from yellow to red as fighter_level rises. Level 5
						// gives (1, 0, 0) and level 3 gives about (1, 0.4, 0.02), each with up to
						// 0.2 of random tint added.
						fighter.GetComponent<SpriteRenderer> ().color = new Color (1f, (5 - fighter_level) / 5f, (5 - fighter_level) / 90f) + new Color (Random.value * 0.2f, Random.value * 0.2f, Random.value * 0.2f);
						fighter.tag = "enemy_fighter";
						game_manager.gamegod_enemy_fighter_info [game_manager.gamegod_enemy_fighter_number] = 1;
						game_manager.gamegod_enemy_fighter_number++;
					}

					fighter_number++;
				}

			}
			if (platoon_identify == 1) {
				game_manager.gamegod_my_fighter_numberinitial = fighter_number;
				start_fighter_number = fighter_number;
				// The fighter bar is 2 pixels per starting fighter. 100 fighters give a 200-pixel
				// bar.
				this.ui_slider_my_fighter.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fighter_number * 2, 20);
				game_manager.gamegod_current_user_fighter_max_number = fighter_number;
				sound_crowd_voice3.PlayOneShot(sound_crowd_voice3.clip);
			}
			else
			{
				game_manager.gamegod_enemy_fighter_numberinitial = fighter_number;
				start_fighter_number = fighter_number;
				this.ui_slider_enemy_fighter.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fighter_number * 2, 20);
				game_manager.gamegod_current_ai_fighter_max_number = fighter_number;
				sound_crowd_wow1.PlayOneShot(sound_crowd_wow1.clip);
				// Records the starting command so the AI does not play a crowd voice for it.
				preor_platoon_command = platoon_command;
			}
		}


		// ダメージ判定
		delta_boss_life = preor_boss_life - boss_life;
		preor_boss_life = boss_life;


		// Cooldown runs only while disabled. Once it passes the set time, supply is allowed and
		// the player's cover is hidden, though the cover logic below can show it again.
		if (add_fighter_enable == 0) {
			add_fighter_enable_timer += Time.deltaTime;
			if (add_fighter_enable_timer > add_fighter_enable_timer_set) {
				add_fighter_enable = 1;
				add_fighter_enable_timer = 0f;
				if(platoon_identify == 1){
					this.ui_image_supply_cover.enabled = false; 
					this.ui_text_supply_waittime.enabled = false;
				}
			}

		}

		// ai fighter add制御
		if (platoon_identify == 2) {
			//			２秒ごとに兵員補充を繰り返し行う
			if (start_fighter_number - game_manager.gamegod_enemy_fighter_number > add_fighter_number && add_fighter_enable == 1 && boss_life > 0f) {
				ai_fighter_add_timer2 -= Time.deltaTime;
				if (ai_fighter_add_timer2 < 0f) {
					add_fighter_request = 1;
					add_fighter ();
					add_fighter_request = 0;
					ai_fighter_add_timer2 = 2f;
				}
			}
		}

		// Fighters lost by the player so far, measured from the start count. It gates the supply
		// button below and the supply request check after the panels.
		my_fighter_loss = start_fighter_number - game_manager.gamegod_my_fighter_number;

		if (platoon_identify == 1) {

			// Set to 10 s by the final-battle setup. The announcement is rewritten every frame
			// until the timer runs out, then both texts are cleared.
			if (short_result_display_timer > 0f) {
				short_result_display_timer -= Time.deltaTime;
				if(game_manager.gamegod_system_language == 0){
					ui_game_result_text.text = "FINAL EVIL TROOPS COMING!!";
					ui_game_result_detail_text.text = "Actual Final Battle starts!!\nGet the FINAL GOAL on the top of the mountain!\nBeat Evil King and save the city!";
				}else{
					ui_game_result_text.text = "最後の敵軍が現れた!!";
					ui_game_result_detail_text.text = "本当の最後の戦いが始まった！\n山上の敵ゴールを落とせ！！\n邪悪王を打ち倒し白都市を守ってくれ！！";}
				if (short_result_display_timer <= 0f) {
					short_result_display_timer = 0f;
					ui_game_result_text.text = string.Empty;
					ui_game_result_detail_text.text = string.Empty;
				}
			}

			//taldatia 兵員補充可能ボタン表示処理
			int button_enable_count = 0;

			if(add_fighter_enable == 0){
				this.ui_text_supply_waittime.text = (add_fighter_enable_timer_set - add_fighter_enable_timer).ToString ("F0");
				button_enable_count++;
			}else{
				this.ui_text_supply_waittime.text ="timeup";
			}

			if(my_fighter_loss <= add_fighter_number){
				// For example, with 20 losses it shows 16, because 36 − 20 more fighters must fall
				// before a wave is allowed.
				this.ui_text_supply_waittime.text = this.ui_text_supply_waittime.text+ "\n" + (add_fighter_number - my_fighter_loss).ToString ();
				button_enable_count++;
			}else{
				this.ui_text_supply_waittime.text = this.ui_text_supply_waittime.text+ "\nFull!" ;
			}

			if(add_fighter_operation_number <= 0f || boss_ability < supply_ability_comsume){
				this.ui_text_supply_waittime.text = this.ui_text_supply_waittime.text+ "\nnotRDY" ;
				button_enable_count++;
			}else{
				this.ui_text_supply_waittime.text = this.ui_text_supply_waittime.text + "\n"+ add_fighter_operation_number.ToString ();
			}

			if(button_enable_count > 0){
				this.ui_image_supply_cover.enabled = true;
				this.ui_text_supply_waittime.enabled = true;
			}else{
				this.ui_image_supply_cover.enabled = false;
				this.ui_text_supply_waittime.enabled = false;
			}

			if (command_panel_display_timer > 0f) {
				command_panel_display_timer -= Time.deltaTime;
				// open_time is the time since the panel opened. During the first 0.3 s the panel
				// grows from zero; during the last 0.3 s before the timer runs out it shrinks.
				// Halfway in (open_time = 0.15) the scale is (0.15, 0.2) and the offset is (120, 45).
				float open_time = command_panel_display_settime - command_panel_display_timer;
				float time_sub = 0.3f;
				if(open_time < time_sub){
					if(command_panel_sound_status == 0){
						command_panel_sound_status = 1;
						sound_fast_zing.PlayOneShot(sound_fast_zing.clip);
					}
					g_ui_command_panel.transform.localScale = new Vector3(0.3f * open_time /time_sub,0.4f * open_time /time_sub,1f);
					// Rotation starts at 5 − 30 = −25 degrees when opening and eases to 5 degrees
					// as open_time reaches 0.3 s.
					g_ui_command_panel.transform.localEulerAngles = new Vector3(0f,0f,5f - (time_sub - open_time) * 100f);
					g_ui_command_panel.transform.localPosition = command_panel_original_pos + new Vector3( 0 + (time_sub - open_time)*800f, 0 + (time_sub - open_time)*300f ,0f);
				}else if((command_panel_display_timer < time_sub)&&(command_panel_display_timer > 0)){
					if(command_panel_sound_status == 1){
						command_panel_sound_status = 2;
						sound_fast_zing.PlayOneShot(sound_fast_zing.clip);
					}
					g_ui_command_panel.transform.localScale = new Vector3(0.3f * command_panel_display_timer /time_sub,0.4f * command_panel_display_timer /time_sub,1f);
					g_ui_command_panel.transform.localEulerAngles = new Vector3(0f,0f,5f - (time_sub - command_panel_display_timer) * 100f);
					g_ui_command_panel.transform.localPosition = command_panel_original_pos + new Vector3( 0 + (time_sub - command_panel_display_timer)*800f, 0 + (time_sub - command_panel_display_timer)*300f ,0f);
				}else if(command_panel_display_timer <= 0f){
					command_panel_sound_status = 0;
					g_ui_command_panel.transform.position = command_panel_original_pos + new Vector3(10000f,0f,0f);
				}
			}
			if (rescue_panel_display_timer > 0f) {
				rescue_panel_display_timer -= Time.deltaTime;
				// Same timing as the command panel. The tilt runs from 356 + 30 degrees back to
				// 356, leaning the other way.
				float open_time = rescue_panel_display_settime - rescue_panel_display_timer;
				float time_sub = 0.3f;
				if(open_time < time_sub){
					if(rescue_panel_sound_status == 0){
						rescue_panel_sound_status = 1;
						sound_fast_zing.PlayOneShot(sound_fast_zing.clip);
					}
					g_ui_rescue_panel.transform.localScale = new Vector3(0.3f * open_time /time_sub,0.4f * open_time /time_sub,1f);
					g_ui_rescue_panel.transform.localEulerAngles = new Vector3(0f,0f,356f + (time_sub - open_time) * 100f);
					g_ui_rescue_panel.transform.localPosition = rescue_panel_original_pos + new Vector3( 0 + (time_sub - open_time)*800f, 0 + (time_sub - open_time)*300f ,0f);
				}else if((rescue_panel_display_timer < time_sub)&&(rescue_panel_display_timer > 0f)){
					if(rescue_panel_sound_status == 1){
						rescue_panel_sound_status = 2;
						sound_fast_zing.PlayOneShot(sound_fast_zing.clip);
					}
					g_ui_rescue_panel.transform.localScale = new Vector3(0.3f * rescue_panel_display_timer /time_sub,0.4f * rescue_panel_display_timer /time_sub,1f);
					g_ui_rescue_panel.transform.localEulerAngles = new Vector3(0f,0f,356f + (time_sub - rescue_panel_display_timer) * 100f);
					g_ui_rescue_panel.transform.localPosition = rescue_panel_original_pos + new Vector3( 0 + (time_sub - rescue_panel_display_timer)*800f, 0 + (time_sub - rescue_panel_display_timer)*300f ,0f);
				}else if(rescue_panel_display_timer <= 0){
					rescue_panel_sound_status = 0;
					g_ui_rescue_panel.transform.position = rescue_panel_original_pos + new Vector3(10000f,0f,0f);
				}
			}
		}


		// Handles a pending request once every gate holds: cooldown done, a use left, more than 36
		// losses and ability above the cost. The AI never reaches this with the request set,
		// because its loop clears the request right after calling add_fighter.
		if (add_fighter_request == 1 && add_fighter_enable == 1 && add_fighter_operation_number > 0 && my_fighter_loss > add_fighter_number &&boss_ability > supply_ability_comsume) {
			add_fighter_operation_number -= 1;
			boss_ability -= supply_ability_comsume;
			add_fighter ();
			add_fighter_request = 0;
		}

		// The barrier interval counts up without a limit. Using the barrier resets it to 0, and it
		// becomes available again once it passes barrier_interval_timer_set.
		barrier_interval_timer += Time.deltaTime;
		if(barrier_interval_timer > barrier_interval_timer_set){
			barrier_enable = 1;
			if(platoon_identify == 1){
				this.ui_image_barrier_cover.enabled = false; 
				this.ui_text_barrier_waittime.enabled = false;
			}
		}else {
			barrier_enable = 0;
			if(platoon_identify == 1){
				this.ui_image_barrier_cover.enabled = true; 
				this.ui_text_barrier_waittime.enabled = true;
				// Shows whole seconds until the next barrier. For example, an interval of 10 with
				// 3.4 s passed shows "7".
				this.ui_text_barrier_waittime.text = (barrier_interval_timer_set - barrier_interval_timer).ToString ("F0");
			}
		}


		all_time += Time.deltaTime;
		command_time += Time.deltaTime;
		// Clamped at zero, so the HUD never shows a negative time.
		nokori_time -= Time.deltaTime;
		if (nokori_time < 0f){
			nokori_time = 0f;
		}
		if( platoon_identify == 1 && game_manager.gamegod_system_language == 0){
			ui_nokori_time_text.text = "Time Left: "+nokori_time.ToString ("F0");
		}else if (platoon_identify == 1 && game_manager.gamegod_system_language == 1){
			ui_nokori_time_text.text = "戦闘残時間: "+nokori_time.ToString ("F0");
		}

		second_timer += Time.deltaTime;
		string target_tag;

		// The periodic block runs once a second while this boss's life is not negative.
		if (second_timer >= 1f && boss_life >= 0f)
		{
			second_timer = 0f;

			if (platoon_identify == 1) {

				// The AI-side final-battle setup switches game_manager to stage 10 without
				// touching the player's copy. This line picks that change up.
				if (current_stage_select == 9) {
					current_stage_select = game_manager.gamegod_current_stage;
					Debug.Log ("current_stage equalize 879" +current_stage_select.ToString());
				}

				// 指揮性ボーナス
				boss_ability += game_manager.gamegod_my_ring_leader;
				Debug.Log ("boss_ability recovery = " + boss_ability.ToString ("F2"));
				if (boss_ability > my_ability_max) {
					boss_ability = my_ability_max;
				}

				if (boss_life > 0f) {		
					boss_life += 0.33f * game_manager.gamegod_my_ring_leader;
					Debug.Log ("boss_life recovery = " + boss_life.ToString ("F2"));
					if (boss_life > my_life_max) {
						boss_life = my_life_max;
					}
				}

				wall_walk_status = 0;
				// Samples the ground one unit right and left of the root. If the right side rises
				// more than 2 while the left drops more than 1, the boss is flagged to step left,
				// and the reverse case flags a step right.
				float height_right = Terrain.activeTerrain.terrainData.GetInterpolatedHeight(( this.transform.position.x + this.transform.right.x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( this.transform.position.z + this.transform.right.z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
				float height_left = Terrain.activeTerrain.terrainData.GetInterpolatedHeight(( this.transform.position.x - this.transform.right.x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( this.transform.position.z - this.transform.right.z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
				float height_centre = Terrain.activeTerrain.terrainData.GetInterpolatedHeight(( this.transform.position.x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( this.transform.position.z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
				if((height_right - height_centre > 2) && (height_left - height_centre < -1)){
					wall_walk_status =  -1;
				}else if((height_left - height_centre > 2) && (height_right - height_centre < -1)){
					wall_walk_status = 1;
				}


				target_tag = "enemy_fighter";

				// The AI planner compares this value with its own distance to decide whether to
				// chase or hold.
				distance_to_opposite_goal = Vector3.Distance(g_my_body.transform.position, goal_position);

				//taldatia
				this.ui_slider_my_life.value = boss_life / my_life_max;
				this.ui_slider_my_ability.value = boss_ability / my_ability_max;
				this.ui_slider_my_fighter.value = (float)game_manager.gamegod_my_fighter_number / (float)start_fighter_number;
				// Counts down to the giant spawn. For example, with the giant at 180 s and
				// all_time at 125, remain_time is 55: the 60-second sound plays once, and the
				// banner is already cleared because it shows only above 57.
				float remain_time = kyoshin_generate_time - all_time;
				if(remain_time > 60f){
					left_time_flag = 0;
				}else if (remain_time > 30f){
					if(left_time_flag == 0){
						left_time_flag = 1;
						sound_60sec_left.PlayOneShot(sound_60sec_left.clip);
						Debug.Log("left_time = 60 SEC OK");
					}
					if(remain_time > 57f){
						if(game_manager.gamegod_system_language == 0){
							ui_game_result_text.text = "Battle Time : 60 Seconds left!";
							ui_game_result_detail_text.text = "You can extend Battle Time \n   by RESCUE COMMAND.";
						}else{
							ui_game_result_text.text = "戦闘時間: 残り60秒";
							ui_game_result_detail_text.text = "緊急救援コマンドがあれば\n 戦闘時間を延長可能です";}
					}else{
						ui_game_result_text.text = string.Empty;
						ui_game_result_detail_text.text = string.Empty;
					}
				}else if (remain_time > 10f){
					if(left_time_flag == 1){
						left_time_flag = 2;
						sound_30sec_left.PlayOneShot(sound_30sec_left.clip);
					}
					if(remain_time > 27f){
						if(game_manager.gamegod_system_language == 0){
							ui_game_result_text.text = "Battle Time : 30 Seconds left!!";
							ui_game_result_detail_text.text = "You can extend Battle Time \n   by RESCUE COMMAND.";
						}else{
							ui_game_result_text.text = "戦闘時間: 残り30秒";
							ui_game_result_detail_text.text = "緊急救援コマンドがあれば\n 戦闘時間を延長可能です";}
					}else{
						ui_game_result_text.text = string.Empty;
						ui_game_result_detail_text.text = string.Empty;
					}
				}else {
					if(left_time_flag == 2){
						left_time_flag = 3;
						sound_10sec_left.PlayOneShot(sound_10sec_left.clip);
					}
					// In the last 10 s the banner counts down each second. From 1 s down to −2 s
					// it announces the giant, and after that it is cleared.
					if(game_manager.gamegod_system_language == 0){
						if(remain_time > 6f){
							ui_game_result_text.text = "Battle Time : 10 Seconds left!!!";
							ui_game_result_detail_text.text = "GIANT EVIL GOD COMES!!";}
						else if (remain_time > 5f){
							ui_game_result_text.text = "5 SECONDS LEFT!!"; 
							ui_game_result_detail_text.text = string.Empty;}
						else if (remain_time > 4f){
							ui_game_result_text.text = "4 SECONDS LEFT!!";}
						else if (remain_time > 3f){
							ui_game_result_text.text = "3 SECONDS LEFT!!";}
						else if (remain_time > 2f){
							ui_game_result_text.text = "2 SECONDS LEFT!!";}
						else if (remain_time > 1f){
							ui_game_result_text.text = "1 SECONDS LEFT!!";}
						else if (remain_time > -2f){
							ui_game_result_text.text = "GIANT EVIL GOD COMING!!";}
						else {
							ui_game_result_text.text = string.Empty;}
					}else{
						if(remain_time > 6f){
							ui_game_result_text.text = "戦闘時間: 残り10秒!!!";
							ui_game_result_detail_text.text = "暗黒巨獣神が襲ってくる!!";}
						else if (remain_time > 5f){
							ui_game_result_text.text = "残り5秒!!!"; 
							ui_game_result_detail_text.text = string.Empty;}
						else if (remain_time > 4f){
							ui_game_result_text.text = "残り4秒!!!";}
						else if (remain_time > 3f){
							ui_game_result_text.text = "残り3秒!!!";}
						else if (remain_time > 2f){
							ui_game_result_text.text = "残り2秒!!!";}
						else if (remain_time > 1f){
							ui_game_result_text.text = "残り1秒!!!";}
						else if (remain_time > -2f){
							ui_game_result_text.text = "暗黒巨獣神が襲って来た!!";}
						else {
							ui_game_result_text.text = string.Empty;}
					}


				}
				if(game_manager.gamegod_system_language == 0){
					ui_text_user_fighter_num.text = "FIGHTER : "+game_manager.gamegod_my_fighter_number.ToString ("F0");
					ui_text_user_ability_num.text = "ABILITY : "+boss_ability.ToString ("F0");
					ui_text_user_life_num.text = "LIFE : "+boss_life.ToString ("F0");
				}else{
					ui_text_user_fighter_num.text = "戦士数 : "+game_manager.gamegod_my_fighter_number.ToString ("F0");
					ui_text_user_ability_num.text = "能力値 : "+boss_ability.ToString ("F0");
					ui_text_user_life_num.text = "生命値 : "+boss_life.ToString ("F0");
				}



			} else {
				target_tag = "my_fighter";

				distance_to_opposite_goal = Vector3.Distance(g_my_body.transform.position, goal_position);


				//taldatia
				this.ui_slider_enemy_life.value = boss_life / enemy_life_max;
				this.ui_slider_enemy_ability.value = boss_ability / enemy_ability_max;
				this.ui_slider_enemy_fighter.value = (float)game_manager.gamegod_enemy_fighter_number / (float)start_fighter_number;
				if(game_manager.gamegod_system_language == 0){
					ui_text_ai_fighter_num.text = "FIGHTER : "+game_manager.gamegod_enemy_fighter_number.ToString ("F0");
					ui_text_ai_ability_num.text = "ABILITY : "+boss_ability.ToString ("F0");
					ui_text_ai_life_num.text = "LIFE : "+boss_life.ToString ("F0");
				}else{
					ui_text_ai_fighter_num.text = "戦士数 : "+game_manager.gamegod_enemy_fighter_number.ToString ("F0");
					ui_text_ai_ability_num.text = "能力値 : "+boss_ability.ToString ("F0");
					ui_text_ai_life_num.text = "生命値 : "+boss_life.ToString ("F0");
				}

			}

			//taldatia ファイナルbattle
			if (platoon_identify == 1 && current_stage_select == 9) {
				this.final_battle_announce_timer -= Time.deltaTime;
				if (final_battle_announce_timer <= 0f) {
					this.ui_game_result_text.text = string.Empty;
					this.ui_game_result_detail_text.text = string.Empty;
				}
				final_battle_announce_timer = 10f;
			}

			fighter_number_10m = 0;
			fighter_number_30m = 0;
			fighter_number_50m = 0;
			fighter_number_80m = 0;
			float nearest_fighter_distance = 10000f;						// 初期値
			float homing_target_max_distanse = 100f;
			// Buckets opposing fighters by distance from the body: under 10, under 30, under 50,
			// and everything else. The AI planner reads the 10 and 30 counts.
			foreach (GameObject temp_fighter in GameObject.FindGameObjectsWithTag(target_tag))
			{
				float offset = Vector3.Distance(temp_fighter.transform.position, g_my_body.transform.position);

				if (offset < 10f) {
					fighter_number_10m++;
				} else if (offset < 30f) {
					fighter_number_30m++;
				} else if (offset < 50f) {
					fighter_number_50m++;

				} else if (offset < 80f) {
					fighter_number_80m++;
				} else {
					fighter_number_80m++;
				}
				if (nearest_fighter_distance > offset) {
					nearest_fighter_distance = offset;
					if(offset < homing_target_max_distanse){
						g_homing_fighter_target = temp_fighter;
					}else{
						g_homing_fighter_target = null;
					}
				}
			}


			// taldatia もしボスが崖下に落ちたら即死させる（ステージ1で発覚
			if (platoon_identify == 1) {
				// A player root below y = 0 counts as fallen and the boss dies at once.
				if (this.transform.position.y < 0f) {
					boss_life = -10f;
				}
			}

			if (platoon_identify == 2) {	// taldatia debug要夫数量
				if (game_mode == 5) {
					this.ui_nokori_time_text.text = " user_fighter(10/30/50/80m): "+fighter_number_10m.ToString () +" "+fighter_number_30m.ToString () +" "+fighter_number_50m.ToString () +" "+fighter_number_80m.ToString ();
				}
				// Stages with a meteor level above 0.5 split time into three phases at strategy
				// times 1 and 2. Other stages use two phases at time 2. Entering a phase sets
				// aggression with a 20%, 30% or 40% chance.
				if (game_manager.gamegod_enemy_meteo_level [current_stage_select] > 0.5f) {
					if (all_time < game_manager.gamegod_enemy_strategy_time1 [current_stage_select]) {
						current_time_phase = 1;
						if (preor_time_phase != 1) {
							preor_time_phase = 1;
							if (Random.value > 0.8f) {
								ai_strategy_aggresive = 1;
							}else{
								ai_strategy_aggresive = 0;
							}
						}
					} else if (all_time < game_manager.gamegod_enemy_strategy_time2 [current_stage_select]) {
						current_time_phase = 2;
						if (preor_time_phase != 2) {
							preor_time_phase = 2;
							if (Random.value > 0.7f) {
								ai_strategy_aggresive = 1;
							}else{
								ai_strategy_aggresive = 0;
							}
						}
					} else {
						current_time_phase = 3;
						if (preor_time_phase != 3) {
							preor_time_phase = 3;
							if (Random.value > 0.6f) {
								ai_strategy_aggresive = 1;
							}else{
								ai_strategy_aggresive = 0;
							}
						}
					}
				} else {
					if (all_time < game_manager.gamegod_enemy_strategy_time2 [current_stage_select]) {
						current_time_phase = 1;
						if (preor_time_phase != 1) {
							preor_time_phase = 1;
							if (Random.value > 0.8f) {
								ai_strategy_aggresive = 1;
							}else{
								ai_strategy_aggresive = 0;
							}
						}
					} else {
						current_time_phase = 2;
						if (preor_time_phase != 2) {
							preor_time_phase = 2;
							if (Random.value > 0.7f) {
								ai_strategy_aggresive = 1;
							}else{
								ai_strategy_aggresive = 0;
							}
						}
					}
				}

				//----------コマンド変更時の民衆音声 --------------
				if (platoon_command != preor_platoon_command) {
					if (ai_crowd_voice_sel == 0) {
						sound_crowd_voice1.PlayOneShot(sound_crowd_voice1.clip);
					} else if (ai_crowd_voice_sel == 1) {
						sound_crowd_wow2.PlayOneShot(sound_crowd_wow2.clip);
					} else if (ai_crowd_voice_sel == 2) {
						sound_crowd_voice2.PlayOneShot(sound_crowd_voice2.clip);
					} else if (ai_crowd_voice_sel == 3) {
						sound_crowd_wow1.PlayOneShot(sound_crowd_wow1.clip);
					} else if (ai_crowd_voice_sel == 4) {
						sound_crowd_voice3.PlayOneShot(sound_crowd_voice3.clip);
					} else if (ai_crowd_voice_sel == 5) {
						sound_crowd_goal.PlayOneShot(sound_crowd_goal.clip);
					}
					ai_crowd_voice_sel++;
					if (ai_crowd_voice_sel > 5) {
						ai_crowd_voice_sel = 0;
					}
					preor_platoon_command = platoon_command;
				}

				//----------
			}


			//--------------
		}

		//bossのスタミナのアップと標高計測
		boss_stamina += 3f * Time.deltaTime;
		if (boss_stamina > 100f)
		{
			boss_stamina = 100;
		}



		boss_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight(( this.transform.position.x + 250f ) / Terrain.activeTerrain.terrainData.size.x , (this.transform.position.z + 250f ) / Terrain.activeTerrain.terrainData.size.z) ;



		if (game_mode == 5) {
			command_time_text.text = "Mode = " + platoon_command.ToString () + ": Time = " + (50f - command_time).ToString ("F1") + " Goal = " + distance_to_opposite_goal.ToString ("F0") + "\n Boss Life = " + boss_life.ToString ("F1") + " H= " + boss_height.ToString ("F1") + " stage=" + current_stage_select.ToString ();
		}



		//---------------------------------------------------------
		//*******************AIコマンド判断ここから********
		//---------------------------------------------------------
		if (platoon_identify == 2) {
						
			float my_boss_hp = user_platoon_ctl.boss_life;
			// A zero starting count is replaced with 100, so the divisions below never divide by
			// zero.
			if (game_manager.gamegod_my_fighter_numberinitial == 0) {
				game_manager.gamegod_my_fighter_numberinitial = 100;	// ゲーム開始直後で少夫がｚｅｒｏになってしまった際のエラー回避
			}
			if (game_manager.gamegod_enemy_fighter_numberinitial == 0) {
				game_manager.gamegod_enemy_fighter_numberinitial = 100;	// ゲーム開始直後で少夫がｚｅｒｏになってしまった際のエラー回避
			}
			float my_fighter_ratio = game_manager.gamegod_my_fighter_number / game_manager.gamegod_my_fighter_numberinitial;
			float enemy_fighter_ratio = game_manager.gamegod_enemy_fighter_number / game_manager.gamegod_enemy_fighter_numberinitial;
			float my_fighter_number_now = game_manager.gamegod_my_fighter_number;
			float enemy_fighter_number_now = game_manager.gamegod_enemy_fighter_number;


			////--------最初から難路までの難易度調整-----
			if (user_platoon_ctl.distance_to_opposite_goal > 60f && (user_platoon_ctl.distance_to_opposite_goal > this.distance_to_opposite_goal + 30) && fighter_number_30m < 10) {		// 序盤ゴールに向かうルートにボスがいない場合に隕石アタック


				if (ai_strategy_aggresive == 0) {
					// 隕石アタック
					if (game_manager.gamegod_enemy_meteo_level [current_stage_select] > 0.5f) {
						if (all_time < game_manager.gamegod_enemy_strategy_time1 [current_stage_select]) {
							pos_target_x = game_manager.gamegod_fire_point [current_stage_select].x;
							pos_target_z = game_manager.gamegod_fire_point [current_stage_select].z;
						} else if (all_time < game_manager.gamegod_enemy_strategy_time2 [current_stage_select]) {
							pos_target_x = (game_manager.gamegod_phase1_target [current_stage_select].x + g_enemy_boss.transform.position.x) / 2f;
							pos_target_z = (game_manager.gamegod_phase1_target [current_stage_select].z + g_enemy_boss.transform.position.z) / 2f;
						} else {
							pos_target_x = (game_manager.gamegod_phase2_target [current_stage_select].x + g_enemy_boss.transform.position.x) / 2f;
							pos_target_z = (game_manager.gamegod_phase2_target [current_stage_select].z + g_enemy_boss.transform.position.z) / 2f;
						}
					} else {
						if (all_time < game_manager.gamegod_enemy_strategy_time2 [current_stage_select]) {
							pos_target_x = (game_manager.gamegod_phase1_target [current_stage_select].x + g_enemy_boss.transform.position.x) / 2f;
							pos_target_z = (game_manager.gamegod_phase1_target [current_stage_select].z + g_enemy_boss.transform.position.z) / 2f;
						} else {
							pos_target_x = (game_manager.gamegod_phase2_target [current_stage_select].x + g_enemy_boss.transform.position.x) / 2f;
							pos_target_z = (game_manager.gamegod_phase2_target [current_stage_select].z + g_enemy_boss.transform.position.z) / 2f;
						}
					}
				} else {
					// AI攻撃的の場合は進出で
					if (game_manager.gamegod_enemy_meteo_level [current_stage_select] > 0.5f) {
						if (all_time < game_manager.gamegod_enemy_strategy_time1 [current_stage_select]) {
							pos_target_x = game_manager.gamegod_fire_point [current_stage_select].x;
							pos_target_z = game_manager.gamegod_fire_point [current_stage_select].z;
						} else if (all_time < game_manager.gamegod_enemy_strategy_time2 [current_stage_select]) {
							pos_target_x = (game_manager.gamegod_phase1_target [current_stage_select].x + g_enemy_boss.transform.position.x) / 2f;
							pos_target_z = (game_manager.gamegod_phase1_target [current_stage_select].z + g_enemy_boss.transform.position.z) / 2f;
						} else {
							pos_target_x = (game_manager.gamegod_phase2_target [current_stage_select].x + g_enemy_boss.transform.position.x) / 2f;
							pos_target_z = (game_manager.gamegod_phase2_target [current_stage_select].z + g_enemy_boss.transform.position.z) / 2f;
						}
					} else {
						if (all_time < game_manager.gamegod_enemy_strategy_time2 [current_stage_select]) {
							// On non-meteor stages, aggressive AI aims a quarter of the way from
							// the player toward the phase 1 target, and later aims at the player
							// directly.
							pos_target_x = (game_manager.gamegod_phase1_target [current_stage_select].x + 3f * g_enemy_boss.transform.position.x) / 4f;
							pos_target_z = (game_manager.gamegod_phase1_target [current_stage_select].z + 3f * g_enemy_boss.transform.position.z) / 4f;
						} else {
							pos_target_x = (g_enemy_boss.transform.position.x);
							pos_target_z = (g_enemy_boss.transform.position.z);
						}
					}
				}
			} else if (user_platoon_ctl.distance_to_opposite_goal > 40f) {		// 序盤ゴールに向かうルート上にボスがいない場合
				pos_target_x = (game_manager.gamegod_goal_position [current_stage_select].x + g_enemy_boss.transform.position.x) / 2;
				pos_target_z = (game_manager.gamegod_goal_position [current_stage_select].z + g_enemy_boss.transform.position.z) / 2;
				//-------------------------隕石後の前進
				if (user_platoon_ctl.boss_life > 500f) {
					// 少夫が少ない場合の挙動
					if (fighter_number_30m < 10) {
						if (game_manager.gamegod_stage_type [current_stage_select] == 0) {		// no.6-8
							platoon_command = 4;											//  留まり挙動
							// On stage type 0, after a terrain hit the AI switches to command 3
							// and turns toward the player. The 4-second collision timer decreases
							// only once a second here, so the switch to command 11 comes after
							// about four passes.
							if (ai_terrain_collision_detect == 1 && game_manager.gamegod_stage_type [current_stage_select] == 0) {
								platoon_command = 3; 
								ai_terrain_collision_detect_timer -= Time.deltaTime;
								if (ai_terrain_collision_detect_timer < 0f) {
									ai_terrain_collision_detect = 0;
									ai_terrain_collision_detect_timer = 0f;
									platoon_command = 11;
								}
								// 地形衝突後にはmy_bossに向かうために旋回
								pos_target_x = (g_enemy_boss.transform.position.x);
								pos_target_z = (g_enemy_boss.transform.position.z);
							}
						} else { //taldatia9-10
							platoon_command = 15;	// ハーフアタック＋スライド前進！
							pos_target_x = (game_manager.gamegod_phase2_target [current_stage_select].x + g_enemy_boss.transform.position.x) / 2f;
							pos_target_z = (game_manager.gamegod_phase2_target [current_stage_select].z + g_enemy_boss.transform.position.z) / 2f;
						}
					} else {
						// 少夫が周囲にいる場合
						if (ai_strategy_aggresive == 0) {
							platoon_command = 12;
							pos_target_x = game_manager.gamegod_goal_position [current_stage_select].x;
							pos_target_z = game_manager.gamegod_goal_position [current_stage_select].z;
						} else {
							platoon_command = 3; 
							pos_target_x = (g_enemy_boss.transform.position.x);
							pos_target_z = (g_enemy_boss.transform.position.z);
						}
					}
				} else {
					// 余裕が無い場合は見回し
					platoon_command = 3;
				}

				//-------------------------

			} else if (user_platoon_ctl.distance_to_opposite_goal > 20f) {		// ゴールに向かうルートの数十m手前
				if (fighter_number_10m < 10) {
					pos_target_x = (game_manager.gamegod_goal_position [current_stage_select].x + 3f * g_enemy_boss.transform.position.x) / 4f;
					pos_target_z = (game_manager.gamegod_goal_position [current_stage_select].z + 3f * g_enemy_boss.transform.position.z) / 4f;
					platoon_command = 11;
				} else {
					if (game_manager.gamegod_stage_type [current_stage_select] == 0) {
						pos_target_x = (game_manager.gamegod_goal_position [current_stage_select].x + g_enemy_boss.transform.position.x) / 2f;
						pos_target_z = (game_manager.gamegod_goal_position [current_stage_select].z + g_enemy_boss.transform.position.z) / 2f;
						platoon_command = 6;												//  挑発行動
					} else { //taldatia9-10
						if(ai_strategy_aggresive == 0){
							pos_target_x = (game_manager.gamegod_phase2_target [current_stage_select].x + g_enemy_boss.transform.position.x) / 2f;
							pos_target_z = (game_manager.gamegod_phase2_target [current_stage_select].z + g_enemy_boss.transform.position.z) / 2f;
							platoon_command = 15;	// ハーフアタック＋スライド前進！
						}else{
							platoon_command = 3; 
							pos_target_x = (g_enemy_boss.transform.position.x);
							pos_target_z = (g_enemy_boss.transform.position.z);
						}
					}
				}
			} else if (user_platoon_ctl.distance_to_opposite_goal > 10f) {	// ゴールに向かうルートの数m手前
				if (fighter_number_10m < 10) {
					pos_target_x = (game_manager.gamegod_goal_position [current_stage_select].x + 7f * g_enemy_boss.transform.position.x) / 8f;
					pos_target_z = (game_manager.gamegod_goal_position [current_stage_select].z + 7f * g_enemy_boss.transform.position.z) / 8f;
					platoon_command = 11;
				} else {
					pos_target_x = (game_manager.gamegod_goal_position [current_stage_select].x + g_enemy_boss.transform.position.x) / 2;
					pos_target_z = (game_manager.gamegod_goal_position [current_stage_select].z + g_enemy_boss.transform.position.z) / 2;
					platoon_command = 1;												// 突撃	
				}
			} else {	// ゴールに接近したタイプ
				pos_target_x = (game_manager.gamegod_goal_position [current_stage_select].x + 7f * g_enemy_boss.transform.position.x) / 8f;
				pos_target_z = (game_manager.gamegod_goal_position [current_stage_select].z + 7f * g_enemy_boss.transform.position.z) / 8f;
				if (fighter_number_10m < 10) {
					platoon_command = 11;
				} else {
					platoon_command = 1;
				}
			}

			//------------------MyBoss接近最終型---------------------

			if (user_platoon_ctl.distance_to_opposite_goal > 80f && (distance_to_opposite_goal > user_platoon_ctl.distance_to_opposite_goal + 30)) {		// myBossが少し近づいていたらmy_bossを追いかける
				if (ai_strategy_aggresive == 0) {
					if (all_time < game_manager.gamegod_enemy_strategy_time2 [current_stage_select]) {
						platoon_command = 7;
					} else if (all_time < game_manager.gamegod_enemy_strategy_time3 [current_stage_select]) {
						if (enemy_fighter_number_now > 2f * my_fighter_number_now) {
							platoon_command = 3; 
						} else if (enemy_fighter_number_now > my_fighter_number_now) {
							platoon_command = 6;
						} else {
							platoon_command = 8;
						}
					} else {
						if (enemy_fighter_number_now > my_fighter_number_now && this.boss_life > 400f) {
							platoon_command = 3; 
						} else if (enemy_fighter_ratio > 0.4f && this.boss_life > 200f) {
							platoon_command = 6;
						} else {
							platoon_command = 10;
						}
					}
				} else {
					if (all_time < game_manager.gamegod_enemy_strategy_time2 [current_stage_select]) {
						platoon_command = 3; 
					} else if (all_time < game_manager.gamegod_enemy_strategy_time3 [current_stage_select]) {
						if (enemy_fighter_number_now > 2f * my_fighter_number_now) {
							platoon_command = 3; 
						} else if (enemy_fighter_number_now > my_fighter_number_now) {
							platoon_command = 3;
						} else {
							platoon_command = 3;
						}
					} else {
						if (enemy_fighter_number_now > my_fighter_number_now && this.boss_life > 400f) {
							platoon_command = 3; 
						} else if (enemy_fighter_ratio > 0.4f && this.boss_life > 200f) {
							platoon_command = 3;
						} else {
							platoon_command = 3;
						}
					}
				}
			}


			//岩陰から民衆が射出される場面
			if (current_stage_select == 10 && boss_life > 100f) {
				pos_target_x = game_manager.gamegod_fire_point [current_stage_select].x;
				pos_target_z = game_manager.gamegod_fire_point [current_stage_select].z;
				platoon_command = 3; 
			}

			// The marker is placed at y = −15, so only its x and z carry the target.
			g_boss_target.transform.position = new Vector3( pos_target_x, -15, pos_target_z );
		}
		//-------------------------------------------------------------------------
		//*********************巨神兵大出現処理********************
		//-------------------------------------------------------------------------
		if (all_time > kyoshin_generate_time && kyoshin_gen_enable == 1 && this.platoon_identify == 1 && boss_life > 0f) {
			kyoshin_gen_enable = 0;
			float temp_x = game_manager.gamegod_kyoshin_generation [current_stage_select].x;
			float temp_z = game_manager.gamegod_kyoshin_generation [current_stage_select].z;
			float temp_y = Terrain.activeTerrain.terrainData.GetInterpolatedHeight (( temp_x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( temp_z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
			Vector3 temp_dir = new Vector3 (transform.position.x - temp_x, temp_y , transform.position.z - temp_z);

			g_kyoshin = (GameObject)Instantiate( prefab_kyoshin, new Vector3( temp_x, temp_y, temp_z ), Quaternion.LookRotation(temp_dir));
			kyoshin_scale = 0.1f;
			g_kyoshin.transform.localScale = new Vector3(kyoshin_scale,kyoshin_scale,kyoshin_scale);
			kyoshin_time += Time.deltaTime;
		}
		if( kyoshin_scale > 0f && g_kyoshin != null ){
			kyoshin_scale += Time.deltaTime * 0.1f;
			if(kyoshin_scale > 1f){kyoshin_scale = 1f;}
			g_kyoshin.transform.localScale = new Vector3(kyoshin_scale,kyoshin_scale,kyoshin_scale);
		}
		// kyoshin_time becomes non-zero only when a giant is spawned. It then times two roars, a
		// low one at 0.2 s and a higher one at 23 s.
		if( kyoshin_time > 0f && platoon_identify == 1){
			kyoshin_time += Time.deltaTime;
			if( kyoshin_time > 0.2f && kyoshin_voice_once_ena == 1){
				kyoshin_voice_once_ena = 0;
				sound_kyoshin.pitch = 0.5f;
				sound_kyoshin.PlayOneShot(sound_kyoshin.clip);
			}
			if( kyoshin_time > 23f && kyoshin_voice_once_ena2 == 1){
				kyoshin_voice_once_ena2 = 0;
				sound_kyoshin.pitch = 0.7f;
				sound_kyoshin.PlayOneShot(sound_kyoshin.clip);
			}
		}


		// On stages other than 9, the AI boss dies the moment the player holds the goal, which
		// also stops the AI fight sounds.
		if (platoon_identify == 2 && user_platoon_ctl.my_goal_get_flag == 1 && current_stage_select != 9) {
			// もし相手軍が自分のゴールを獲ったら
			boss_life = -10f;
			fighter_sound_enable_flag = 0;
		}

		//**************************************************
		//***************ゴール条件　ここから***************
		//**************************************************
		if( platoon_identify == 1 && (boss_life < 0f || my_body_collision_ctl.get_goal_flag == 1) ){
			// Counts down on each frame the player is dead or holds the goal. The menu scene loads
			// once it goes below zero.
			game_result_display_time -= Time.deltaTime;

			// Final goal on stage 10: setting goal_effect_enable to 3 keeps this from repeating.
			// It starts the tower ending and shows the hidden victory texts.
			if (my_body_collision_ctl.get_goal_flag == 1 && current_stage_select == 10) {		// taldatia ファイナルゴールゲットでendingへ
				if (goal_effect_enable == 1) {
					goal_effect_enable = 3;
					Debug.Log ("final goal detect 1524  and goal_effect_enable = "+ goal_effect_enable.ToString());
					float temp_x = game_manager.gamegod_goal_position [game_manager.gamegod_current_stage].x;  // stage_select
					float temp_z = game_manager.gamegod_goal_position [game_manager.gamegod_current_stage].z;
					float temp_y = Terrain.activeTerrain.terrainData.GetInterpolatedHeight((temp_x + 250) / Terrain.activeTerrain.terrainData.size.x, ( temp_z + 250) / Terrain.activeTerrain.terrainData.size.z);
					GameObject goal_effect = (GameObject)Instantiate( prefab_goal_effect, new Vector3( temp_x , temp_y + 1, temp_z ), Quaternion.identity );
					goal_effect.transform.Rotate(new Vector3( -90f, 0, 0 ));
					sound_stage_clear.PlayOneShot(sound_stage_clear.clip);
					sound_crowd_goal.PlayOneShot(sound_crowd_goal.clip);
					end_scene_enable = 1;
					game_manager.gamegod_number_of_win_stage9++;									//+++ ゲーム全体での戦績をアップデート+++
					this.ui_text_final_battle_end_title.gameObject.SetActive(true);
					this.ui_text_battle_end_description.gameObject.SetActive(true);
					this.ui_game_result_text.text = string.Empty;
					this.ui_game_result_detail_text.text = string.Empty;
				}
			} else if (my_body_collision_ctl.get_goal_flag == 1 && current_stage_select == 9) {	// taldatia ファイナルバトル・ゴールゲット
				Debug.Log ("stage10 goal detect 1535  and goal_effect_enable = "+ goal_effect_enable.ToString());
				if (goal_effect_enable == 1) {
					goal_effect_enable = 0;
					float temp_x = game_manager.gamegod_goal_position [game_manager.gamegod_current_stage].x;  // stage_select
					float temp_z = game_manager.gamegod_goal_position [game_manager.gamegod_current_stage].z;
					float temp_y = Terrain.activeTerrain.terrainData.GetInterpolatedHeight ((temp_x + 250f) / Terrain.activeTerrain.terrainData.size.x, (temp_z + 250f) / Terrain.activeTerrain.terrainData.size.z);
					GameObject goal_effect = (GameObject)Instantiate (prefab_goal_effect, new Vector3 (temp_x, temp_y + 1, temp_z), Quaternion.identity);
					goal_effect.transform.Rotate (new Vector3 (-90f, 0, 0));
					sound_stage_clear.PlayOneShot (sound_stage_clear.clip);
					sound_crowd_goal.PlayOneShot (sound_crowd_goal.clip);
					if (final_battle_stage_set_enable == 1) {
						final_battle_stage_set_enable = 0;
						Debug.Log ("my boss_reach to No.9 goal and generate No.10 goal in #1868");
						final_battle_stage_set_user ();
						my_body_collision_ctl.get_goal_flag = 0;
					}
				}
			} else if (my_body_collision_ctl.get_goal_flag == 1 && current_stage_select < 9) {			// taldatia 単なるゴールゲットの場合
					if (goal_effect_enable == 1) {
						goal_effect_enable = 0;
						float temp_x = game_manager.gamegod_goal_position [game_manager.gamegod_current_stage].x;  // stage_select
						float temp_z = game_manager.gamegod_goal_position [game_manager.gamegod_current_stage].z;
						float temp_y = Terrain.activeTerrain.terrainData.GetInterpolatedHeight ((temp_x + 250f) / Terrain.activeTerrain.terrainData.size.x, (temp_z + 250f) / Terrain.activeTerrain.terrainData.size.z);
						GameObject goal_effect = (GameObject)Instantiate (prefab_goal_effect, new Vector3 (temp_x, temp_y + 1, temp_z), Quaternion.identity);
						goal_effect.transform.Rotate (new Vector3 (-90f, 0, 0));
						sound_stage_clear.PlayOneShot (sound_stage_clear.clip);
						sound_crowd_goal.PlayOneShot (sound_crowd_goal.clip);

						// Experience adds a 1000 first-clear bonus on the highest reached stage,
						// 100 base, 100 for the leader, enemy fighters faced, and own losses as a
						// negative number. For example, 150 enemy, 100 own max and 80 left give
						// 1000 + 100 + 100 + 150 − 20 = 1330.
						int temp_current_result_exp = 0;
						int temp_current_result_stageclear_exp = 0;
						int temp_current_result_enemyleader_down_exp = 100;
						int temp_current_result_enemyfighter_down_exp = game_manager.gamegod_current_ai_fighter_max_number;
						int temp_current_result_myfighter_loss_in_exp = (-1*game_manager.gamegod_current_user_fighter_max_number + game_manager.gamegod_my_fighter_number);
						int temp_current_result_rescure_ext_in_exp = 1;
						if (game_manager.gamegod_highest_stage == game_manager.gamegod_current_stage) {
							temp_current_result_stageclear_exp = 1000;
							temp_current_result_exp = 100;
						} else {
							temp_current_result_stageclear_exp = 0;
							temp_current_result_exp = 100;
						}
							
						// The doubling rescue is used up here. It adds the enemy fighter and
						// leader points a second time.
						if (game_manager.gamegod_double_exp_rescue > 0) {
							Debug.Log ("rescue_double_exp enabled");
							game_manager.gamegod_double_exp_rescue = 0; 
							temp_current_result_rescure_ext_in_exp = temp_current_result_enemyfighter_down_exp + temp_current_result_enemyleader_down_exp;
						} else {
							temp_current_result_rescure_ext_in_exp = 0;
						}
							
						int temp_current_result_exp_sum = temp_current_result_stageclear_exp + temp_current_result_exp + temp_current_result_enemyleader_down_exp + temp_current_result_enemyfighter_down_exp + temp_current_result_myfighter_loss_in_exp + temp_current_result_rescure_ext_in_exp;
						Debug.Log (temp_current_result_exp_sum.ToString ());
						if (game_manager.gamegod_system_language == 0) {
							ui_game_result_text.text = "You Won the Battle";
							ui_game_result_detail_text.text = " You Get Experience Total = " + temp_current_result_exp_sum.ToString () + "\n\n Unknown Stage Clear Bonus Point = " + temp_current_result_stageclear_exp.ToString () + "\n\n Stage Clear Experience = " + temp_current_result_exp.ToString () + "\n Defeat Enemy Leader = " + temp_current_result_enemyleader_down_exp.ToString () + "\n Defeat Enemy Fighter = " + temp_current_result_enemyfighter_down_exp.ToString () + "\n Your Fighter Loss = " + temp_current_result_myfighter_loss_in_exp.ToString () + "\n\n RESCUE Bonus: Defeat Enemy Fighter = "+ temp_current_result_rescure_ext_in_exp.ToString ();
						} else {
							ui_game_result_text.text = "戦闘に勝利しました！！";
							ui_game_result_detail_text.text = " 合計獲得経験値 = " + temp_current_result_exp_sum.ToString () + "\n\n 新戦場勝利ボーナス = " + temp_current_result_stageclear_exp.ToString () + "\n\n 戦闘勝利経験値 = " + temp_current_result_exp.ToString () + "\n 敵軍指揮官打破 = " + temp_current_result_enemyleader_down_exp.ToString () + "\n 敵軍戦士打破 = " + temp_current_result_enemyfighter_down_exp.ToString () + "\n 自軍戦士喪失 = " + temp_current_result_myfighter_loss_in_exp.ToString () + "\n\n 緊急救援ボーナス: 敵軍戦士打破 = "+ temp_current_result_rescure_ext_in_exp.ToString ();
						}
							
						game_manager.gamegod_current_battle_experience = temp_current_result_exp_sum;
						game_manager.gamegod_current_battle_result = 1;
						game_manager.gamegod_next_stage = game_manager.gamegod_current_stage + 1;
						if (game_manager.gamegod_next_stage > 9) {
							game_manager.gamegod_current_stage = 9;
						}
						
						
						game_manager.gamegod_number_of_win++;						// ゲーム全体での戦績をアップデート
						if (current_stage_select == 0) {
							game_manager.gamegod_number_of_win_stage0++;
						}
						if (current_stage_select == 1) {
							game_manager.gamegod_number_of_win_stage1++;
						}
						if (current_stage_select == 2) {
							game_manager.gamegod_number_of_win_stage2++;
						}
						if (current_stage_select == 3) {
							game_manager.gamegod_number_of_win_stage3++;
						}
						if (current_stage_select == 4) {
							game_manager.gamegod_number_of_win_stage4++;
						}
						if (current_stage_select == 5) {
							game_manager.gamegod_number_of_win_stage5++;
						}
						if (current_stage_select == 6) {
							game_manager.gamegod_number_of_win_stage6++;
						}
						if (current_stage_select == 7) {
							game_manager.gamegod_number_of_win_stage7++;
						}
						if (current_stage_select == 8) {
							game_manager.gamegod_number_of_win_stage8++;
						}
						if (current_stage_select == 9) {
							game_manager.gamegod_number_of_win_stage9++;
						}

					}
					// Runs on every frame of the win, so a giant that spawned during the result
					// screen is also removed.
					if (g_kyoshin != null) {
						Object.Destroy (g_kyoshin);							// 巨神兵は不要になったら消す。
					}
			}



			//			taldatia 負けcourse
			if (boss_life < 0f) {
				// The text and sound play once, guarded by the flag. Stage 10 shortens the screen
				// to 7 s, and stage 0 lengthens it to 40 s with a giant scene and game-over text.
				if (lose_sound_oneshot_ena == 1) {
					if(game_manager.gamegod_system_language == 0){
						ui_game_result_text.text = "You Lose the Battle";
					}else{
						ui_game_result_text.text = "戦闘に敗北しました";}
					lose_sound_oneshot_ena = 0;
					sound_crowd_wow2.PlayOneShot(sound_crowd_wow2.clip);
					if(game_manager.gamegod_current_stage == 10){
						game_result_display_time = 7f;
					}else if (game_manager.gamegod_current_stage == 0){
						game_result_display_time = 40f;
						if(platoon_identify == 1){
							float temp_x = 166.8f;
							float temp_z = -190f;
							//			taldatia 巨神兵のインスタンス化
							Vector3 temp_dir = new Vector3 (228.9f, 0f , -192f);
							// The stage 0 loss scene places the giant at fixed coordinates at
							// ground level 0. Setting kyoshin_time makes the roar block play its
							// sounds.
							g_kyoshin = (GameObject)Instantiate( prefab_kyoshin, new Vector3( temp_x, 0f, temp_z ), Quaternion.LookRotation(temp_dir));
							kyoshin_scale = 0.1f;
							g_kyoshin.transform.localScale = new Vector3(kyoshin_scale,kyoshin_scale,kyoshin_scale);
							kyoshin_time += Time.deltaTime; // kyoshin_sound
							game_manager.gamegod_first_lose_scene_working = 1;
							Debug.Log(" ***** first_lose_scene_working SET *****");
							if(game_manager.gamegod_system_language == 0){
								ui_game_result_text.text = "You Lose This Game!!";
								ui_game_result_detail_text.text = "You could not defense the CITY.\n WHITE CITY will be destroyed!! \n\nSince your rings and parameters will be remained,\n Please challenge this ring battle again!\nThanks for your challenge!!";
							}else{
								ui_game_result_text.text = "指輪戦争に敗北しました！！";
								ui_game_result_detail_text.text = "あなたの白都市を守れませんでした。\n 白都市は完全に破壊されます。\n\nあなたが獲得した指輪とパラメータは全て\nそのまま保持されますので、\n是非もう一度この指輪戦争に再挑戦して下さい！！\nあなたの努力に感謝します！！";
							}
						}

					}
				}

				fighter_sound_enable_flag = 0;
			

				// Loss results are written on every frame while dead. The next stage is one lower,
				// but never below 0.
				game_manager.gamegod_current_battle_experience = 0;
				game_manager.gamegod_current_battle_result = 2;
				game_manager.gamegod_next_stage = game_manager.gamegod_current_stage - 1;
				if (game_manager.gamegod_next_stage < 0) {
					game_manager.gamegod_next_stage = 0;
				};
			}


			//結果表示終了後にメニューに戻る。
			if (game_result_display_time < 0f) {
				game_manager.gamegod_start_mode = 2;
				SceneManager.LoadScene("game_control_0");
			}
		}else if( platoon_identify == 1 && boss_life >= 0f && ai_platoon_ctl.boss_life >= 0f){
			fighter_sound_enable_flag = 0;
			last_active_boss_life = boss_life;
		}else if( platoon_identify == 1 && boss_life >= 0f && ai_platoon_ctl.boss_life < 0f){
			//敵軍ボスが死んだ後
			if (current_stage_select <= 8) {
				//--------------
				if(game_manager.gamegod_system_language == 0){
					ui_game_result_text.text = "You Beated Enemy Commander!!"; 
					ui_game_result_detail_text.text = "You have to get GOAL of this STAGE\nWithout GOAL, You will lose this battle!" ;
				}else{
					ui_game_result_text.text = "敵指揮官を倒しました！";
					ui_game_result_detail_text.text = "ゴールを獲得して下さい！\n戦闘勝利のためには時間内にゴール獲得が必要です！";}
				// Once the enemy commander is down, the player's speed multiplier becomes 5 /
				// my_speed_factor. Combined with the forward-speed cap on the stick input, the top
				// speed reaches move_speed * 5 whatever the ring level.
				my_boss_move_fast = 5f / my_speed_factor;
				//--------------
			}else if(current_stage_select == 9){
				boss_life = last_active_boss_life;
				//--------------
			}else{
				if(game_manager.gamegod_system_language == 0){
					ui_game_result_text.text = "You have to get GOAL of the Final Battle";
					ui_game_result_detail_text.text = "Without GOAL, You will lose the Final Battle! \n";
				}else{
					ui_game_result_text.text = "最終戦闘のゴールを獲得して下さい。";
					ui_game_result_detail_text.text = "時間内にゴールを獲得しないと戦闘に負けてしまいます。 \n";}
				my_boss_move_fast = 5f / my_speed_factor;
				//--------------
			}
		}
			
		//建設物に衝突したら後ろに下がる
		if ( my_body_collision_ctl.building_collision == 1 ||
			my_body_collision_ctl.get_goal_flag == 1) {
			// Hitting a building, or standing on the goal, pushes the root back by 30 × current
			// speed × deltaTime. Speed is then set to zero, so the boss must build speed up again.
			this.transform.position -= transform.forward * my_boss_current_speed * 30f * Time.deltaTime;		
			my_body_collision_ctl.building_collision = 0;
			my_boss_current_speed = 0f;
		}

		if (delta_boss_life > 0f) {			// ダメージを受けたらダメージに比例して後ろ向きに動く
			// Knockback is damage / 10, divided by another 7 for the AI, and capped at 5 units.
			// For example, 30 damage moves the player back 3 units and the AI about 0.43. Facing
			// also turns randomly by up to ±damage × 0.05 degrees.
			float temp_move_info = delta_boss_life / 10f ;
			if(platoon_identify == 2){temp_move_info /= 7f;}
			if(temp_move_info > 5f){temp_move_info = 5f;}
			transform.position -= transform.forward * temp_move_info ;		
			float temp_angle_org = transform.eulerAngles.y;
			transform.eulerAngles = new Vector3 ( 0f,( UnityEngine.Random.value -0.5f ) * delta_boss_life * 0.1f  + temp_angle_org,0f);
			//--------------
			my_boss_current_speed = 0f;
			//--------------

		}





		//---------------------------------------------------------
		//***********************メインコントロールルーチン（ボス本隊）
		//---------------------------------------------------------
		if (boss_life >= 0f) {
			// Mirrors the collision controller's goal flag. The AI instance reads the player's
			// copy.
			my_goal_get_flag = my_body_collision_ctl.get_goal_flag;

			if (platoon_identify == 1) {

				float h_axis =  CrossPlatformInputManager.GetAxisRaw ("Horizontal");
				float v_axis =  CrossPlatformInputManager.GetAxisRaw ("Vertical");
				float speed = move_speed;

				// Stamina drains at 10 × |speed| per second. At speed 1.6, for example, that is 16
				// per second against a recovery of 3.
				if (boss_stamina > 0f) {
					boss_stamina -= Time.deltaTime * Mathf.Abs (my_boss_current_speed ) * 10f;
				}
			

				transform.Rotate (new Vector3 (0,rotate_speed * Time.deltaTime * h_axis, 0));
				// Height one unit ahead of the root. The forward step is allowed only if this
				// rises less than 2 above the current ground.
				boss_next_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight(( this.transform.position.x + transform.forward.x + 250f) / Terrain.activeTerrain.terrainData.size.x,( this.transform.position.z + transform.forward.z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;

				// The stick must be nearly fully pushed (past ±0.9) to change speed, at 1 per
				// second. Forward speed is capped at move_speed × my_speed_factor, for example 0.8
				// × 2 = 1.6, and reverse at 30% of that.
				if (v_axis > 0.9f) {
					my_boss_current_speed += Time.deltaTime * 1f;
					if (my_boss_current_speed > move_speed*my_speed_factor) {
						my_boss_current_speed = move_speed*my_speed_factor;
					}
				} else if (v_axis < -0.9f) {
					my_boss_current_speed -= Time.deltaTime * 1f;
					if (my_boss_current_speed < -0.3f*move_speed*my_speed_factor) {
						my_boss_current_speed = -0.3f * move_speed*my_speed_factor;
					}

				}


				if (get_boss_hit_damage <= 0f) {
					if ((boss_next_height - boss_height < 2f) && my_body_collision_ctl.get_goal_flag == 0) {
						// Distance per second is speed × move_fast × (stamina + 50) × 0.02. At
						// speed 1.6, move_fast 1 and full stamina, that is 4.8 units per second.
						this.transform.position += transform.forward * my_boss_current_speed * my_boss_move_fast * (boss_stamina + 50f) * 0.02f * Time.deltaTime;
						if(wall_walk_status == 1){
							this.transform.position += transform.right * 1.3f;
							wall_walk_status = 0;
						}else if(wall_walk_status == -1){
							this.transform.position -= transform.right * 1.3f;
							wall_walk_status = 0;
						}
					}
					// Saved only on normal frames, so the recoil below pushes along the direction
					// from the enemy boss toward this boss as it was just before the hit.
					prior_my_position = this.transform.position;
					prior_enemy_position = g_enemy_boss.transform.position;
				} else {
					get_boss_hit_damage -= Time.deltaTime;
					if (get_boss_hit_damage < 0f) {
						get_boss_hit_damage = 0f;
					}
					// Recoil speed is get_boss_hit_damage × 5 units per second, shrinking as the
					// value counts down, while the boss also spins slowly.
					this.transform.position = this.transform.position + (new Vector3(prior_my_position.x - prior_enemy_position.x, 0 , prior_my_position.z - prior_enemy_position.z)).normalized * get_boss_hit_damage * 5f * Time.deltaTime;
					transform.Rotate (new Vector3 (0f, get_boss_hit_damage * Time.deltaTime * 20f, 0f));
				}

				if (ai_platoon_ctl.boss_life < 0) {
					fighter_sound_enable_flag = 0;
				}


				//---taldatia barriar処理　ここから---
				if (barrier_timer > 0f) {
					// The barrier grows by barrier_size per second of its life. Level 3, for
					// example, grows from 0 to 15 over 3 s. Once the timer reaches zero, the else
					// branch moves it away on the next frame.
					float temp_barrier_size = barrier_size * (barrier_timer_init - barrier_timer);
					g_barrier.transform.localScale = new Vector3 (temp_barrier_size, temp_barrier_size, temp_barrier_size);
					g_barrier.transform.Rotate (new Vector3 (0, 0, -Time.deltaTime * 23f));
					barrier_timer -= Time.deltaTime;
					if (barrier_timer < 0f) {
						barrier_timer = 0f;
					}
				}else{
					g_barrier.transform.position = new Vector3( 0, -10000, 0 );
				}

				//---taldatia barriar処理　ここまで---


			} else {


				//aiからの命令に対応したコマンド

				if (user_platoon_ctl.boss_life < 0) {
					fighter_sound_enable_flag = 0;
				}

				// State 0 steers slowly toward the target (0.3 × deltaTime per frame) and walks if
				// the ground ahead rises less than 1. A higher step backs off one unit and starts
				// the escape and sidestep timers.
				if (enemy_shot_ready == 0) {
					//-----見回しながら進路を確認----

					float ai_boss_angle = transform.eulerAngles.y;
					Quaternion ai_temp_dir = Quaternion.LookRotation( new Vector3( pos_target_x, 0, pos_target_z ) - transform.position );
					float ai_target_angle = ai_temp_dir.eulerAngles.y;
					if (Mathf.Abs(ai_boss_angle - ai_target_angle) > 0.1f) {
						transform.eulerAngles = new Vector3(0,Mathf.LerpAngle(ai_boss_angle, ai_target_angle, Time.deltaTime*0.3f),0);
					}

					boss_next_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight(( this.transform.position.x + transform.forward.x + 250f) / Terrain.activeTerrain.terrainData.size.x,( this.transform.position.z + transform.forward.z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
					if (boss_next_height - boss_height < 1f) {
						//target_change_requestが生成されているかどうかを判定する。
						if (target_change_request_timer <= 0f) {
							target_change_request_timer = 0f; //taldatia
							transform.position += transform.forward * Time.deltaTime * move_speed;	
						} else {
							//target_change_requestリクエストがある場合の処理
							//（半ば強引に直角方向に目的値を変更する）
							target_change_request_timer -= Time.deltaTime;

							// During the 5-second sidestep the boss turns quickly toward a point
							// 30 units to its right, fixed when the block was hit, and moves at
							// triple speed.
							Quaternion collision_temp_dir = Quaternion.LookRotation( new Vector3( collision_pos_target.x, 0, collision_pos_target.z ) - transform.position );
							float collision_target_angle = collision_temp_dir.eulerAngles.y;
							transform.eulerAngles = new Vector3(0,Mathf.LerpAngle(ai_boss_angle, collision_target_angle, Time.deltaTime*5f),0);

							transform.position += transform.forward * Time.deltaTime * move_speed*3f;
						}

					} else {
						//前方に地形障壁がある場合には回避する
						transform.position -= transform.forward;

						boss_collision_escape_timer = 5f;
						target_change_request = 1;
						ai_terrain_collision_detect = 1;
						ai_terrain_collision_detect_timer = 4f;	//taldatia
					}

					// The escape timer lasts 5 s. In its last 3 s the boss turns back toward the
					// main target, and at zero its speed is reset to the stored original.
					if (boss_collision_escape_timer > 0) {
						boss_collision_escape_timer -= Time.deltaTime;
						if (boss_collision_escape_timer <= 0f) {
							move_speed = move_speed_original;
						} else if (boss_collision_escape_timer < 3f) {
							float escape_boss_angle = transform.eulerAngles.y;
							Quaternion escape_temp_dir = Quaternion.LookRotation( new Vector3( pos_target_x, 0, pos_target_z ) - transform.position );
							float escape_target_angle = escape_temp_dir.eulerAngles.y;
							transform.eulerAngles = new Vector3(0,Mathf.LerpAngle(escape_boss_angle, escape_target_angle, 1f*Time.deltaTime),0);
						}


					}

					if (target_change_request == 1) {
						//地形障壁回避のための処理
						target_change_request = 0;
						target_change_request_timer = 5f;
						collision_pos_target =  transform.position + transform.right * 30f;
					}
					// Within 3 units of the target, a new random target is chosen within ±100 of
					// the current position. The planner's next pass can overwrite it.
					if ((Vector3.Distance (transform.position, new Vector3 (pos_target_x, 0, pos_target_z)) < 3f)) {
						pos_target_x = pos_target_range * (Random.value - 0.5f) * 2 + transform.position.x;
						pos_target_z = pos_target_range * (Random.value - 0.5f) * 2 + transform.position.z;
					}

					//--------隕石魔法用ショット準備判定
					if (game_manager.gamegod_enemy_meteo_level [current_stage_select] > 0.5f) {
						float temp_range = Vector3.Distance (transform.position, g_enemy_boss.transform.position);
						if (temp_range < meteo_fire_range && temp_range > 10f) {
							enemy_shot_timer += Time.deltaTime;
							if (enemy_shot_timer > enemy_shot_interval) {
								enemy_shot_ready = 1;
								enemy_shot_timer = 0f;
							}
						}
					}
				} else if (enemy_shot_ready == 1) {
					enemy_shot_timer += Time.deltaTime;
					//----------
					float ai_boss_angle = transform.eulerAngles.y;
					Quaternion ai_temp_dir = Quaternion.LookRotation( g_enemy_boss.transform.position - transform.position );
					float ai_target_angle = ai_temp_dir.eulerAngles.y;
					//----------
					if (Mathf.Abs(ai_boss_angle - ai_target_angle) > 0.1f) {
						transform.eulerAngles = new Vector3(0,Mathf.LerpAngle(ai_boss_angle, ai_target_angle, 1f*Time.deltaTime),0);
					}
					if (enemy_shot_timer > 4f) {
						enemy_shot_timer = 0f;
						enemy_shot_ready = 2;
					}

				} else if (enemy_shot_ready == 2) {
					enemy_shot_timer += Time.deltaTime;
					transform.LookAt (g_enemy_boss.transform);
					if (enemy_shot_timer > enemy_shot_interval2) {
						enemy_shot_timer = 0f;
						enemy_shot_ready = 3;
					}
				} else if (enemy_shot_ready == 3) {
					enemy_shot_timer += Time.deltaTime;

					float ai_boss_angle = transform.eulerAngles.y;
					Quaternion ai_temp_dir = Quaternion.LookRotation( new Vector3( pos_target_x, 0, pos_target_z ) - transform.position );
					float ai_target_angle = ai_temp_dir.eulerAngles.y;

					if (Mathf.Abs(ai_boss_angle - ai_target_angle) > 0.1f) {
						transform.eulerAngles = new Vector3(0,Mathf.LerpAngle(ai_boss_angle, ai_target_angle, 1f*Time.deltaTime),0);
					}
					if (enemy_shot_timer > 4f) {
						enemy_shot_timer = 0f;
						enemy_shot_ready = 0;
					}
				}
			}
		} else if (platoon_identify == 2 && current_stage_select <= 8){ //taldatia 最終バトルではai boss無敵状態で継続
			if (die_voice_once_ena == 1) {
				sound_boss_die.PlayOneShot (	sound_boss_die.clip);
				die_voice_once_ena = 0;
			}

				Debug.Log ("enemy_bodd_falling down");

				ui_slider_enemy_life.value = boss_life / enemy_life_max;
				if (boss_life < -0.1f) {
					boss_life = -0.1f;
					fighter_sound_enable_flag = 0;
				}
		}else if (platoon_identify == 2 && current_stage_select == 9) {	// TALDATIA　ファイナルバトル時バトルフェーズ制御
			Debug.Log ("ai_platton detect ai death by 1836 ");
			if (final_battle_stage_set_enable == 1) {
				final_battle_stage_set_enable = 0;
				Debug.Log ("Final Battle set by AI boss in 1932");
				final_battle_stage_set_ai ();
			}
		}else if (platoon_identify == 2 && current_stage_select == 10) {	// TALDATIA　ファイナルバトル時バトルフェーズ制御
			Debug.Log ("Final ENEMY BOSS DOWN at 1872");
			Debug.Log ("ai_platton detect ai death by 1873 ");
		}else {
			//taldatia
			if (platoon_identify == 1) {
				this.ui_slider_my_life.value = boss_life / my_life_max;
			}

			if(boss_life < -0.1f){
				boss_life = -0.1f;
				fighter_sound_enable_flag = 0;
			}

		}





		//---------------------------------------------------------
		//***************************エンディング処理（自軍呪文詠唱後のシーン）***********
		//---------------------------------------------------------
		if( platoon_identify == 1 && end_scene_enable == 1 ){
			game_manager.gamegod_end_scene_working = 1;
			end_scene_enable_timer += Time.deltaTime;
			if (end_scene_enable_timer > 60f) {
				end_scene_enable_timer = 60f;
			}
			//--taldatia 黒塔回転

			if(end_scene_enable_timer > 3f){
				float tower_tilt_time = end_scene_enable_timer;
				if(tower_tilt_time > 13f){
					tower_tilt_time = 13f;
				}
				// From 3 s to 13 s the tower leans along a quadratic curve. At 13 s it holds at
				// yaw 105 and roll −9.5.
				g_black_tower.transform.eulerAngles = new Vector3(0f,90f + 1.5f*(tower_tilt_time-3f)*(tower_tilt_time-3f)/10f,-9.5f*(tower_tilt_time-3f)*(tower_tilt_time-3f)/10f);				}
			//--taldatia 黒塔爆発
			if( end_scene_enable_timer < 1.1f ){
				// The first step adds smoke at point 5. The later steps add 140× scaled explosions
				// at points 1 to 9 over about 13.7 s, moving the watched object to each one.
				if (end_scene_exp_id == 0) {
					end_scene_exp_id = 1;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_smoke, blacktower_exp_point5.transform.position, Quaternion.LookRotation(new Vector3( 0, 50000 ,0 )) );
					explosion.transform.parent = blacktower_exp_point5.transform;
					sound_crowd_wow2.PlayOneShot(sound_crowd_wow2.clip);

				}

			}	else if( end_scene_enable_timer < 1.2f ){
				if (end_scene_exp_id == 1) {
					end_scene_exp_id = 2;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_explosion, blacktower_exp_point1.transform.position, Quaternion.LookRotation(new Vector3( 0, 50f ,0 )) );
					explosion.transform.localScale = new Vector3(140f,140f,140f);
					explosion.transform.parent = blacktower_exp_point1.transform;
					g_watched_object.transform.position = blacktower_exp_point1.transform.position;
					GameObject explosion_smoke = (GameObject)Instantiate( prefab_tower_smoke, blacktower_exp_point3.transform.position, Quaternion.LookRotation(new Vector3( 0, 50000 ,0 )) );
					explosion_smoke.transform.parent = blacktower_exp_point3.transform;
				}
			}else if( end_scene_enable_timer < 2.7f ){
				if (end_scene_exp_id == 2) {
					end_scene_exp_id = 3;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_explosion, blacktower_exp_point2.transform.position, Quaternion.LookRotation(new Vector3( 0, 50f ,0 )) );
					explosion.transform.localScale = new Vector3(140f,140f,140f);
					explosion.transform.parent = blacktower_exp_point2.transform;
					g_watched_object.transform.position = blacktower_exp_point2.transform.position;
					GameObject explosion_smoke = (GameObject)Instantiate( prefab_tower_smoke, blacktower_exp_point2.transform.position, Quaternion.LookRotation(new Vector3( 0, 50000 ,0 )) );
					sound_crowd_goal.PlayOneShot(sound_crowd_goal.clip);
					explosion_smoke.transform.parent = blacktower_exp_point2.transform;

				}

			}else if( end_scene_enable_timer < 3.2f ){
				if (end_scene_exp_id == 3) {
					end_scene_exp_id = 4;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_explosion, blacktower_exp_point3.transform.position, Quaternion.LookRotation(new Vector3( 0, 50f ,0 )) );
					explosion.transform.localScale = new Vector3(140f,140f,140f);
					explosion.transform.parent = blacktower_exp_point3.transform;
					g_watched_object.transform.position = blacktower_exp_point3.transform.position;

				}

			}	else if( end_scene_enable_timer < 4.9f ){
				if (end_scene_exp_id == 4) {
					end_scene_exp_id = 5;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_explosion, blacktower_exp_point4.transform.position, Quaternion.LookRotation(new Vector3( 0, 50f ,0 )) );
					explosion.transform.localScale = new Vector3(140f,140f,140f);
					explosion.transform.parent = blacktower_exp_point4.transform;
					g_watched_object.transform.position = blacktower_exp_point4.transform.position;
				}

			}else if( end_scene_enable_timer < 6.7f ){
				if (end_scene_exp_id == 5) {
					end_scene_exp_id = 6;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_explosion, blacktower_exp_point5.transform.position, Quaternion.LookRotation(new Vector3( 0, 50f ,0 )) );
					explosion.transform.localScale = new Vector3(140f,140f,140f);
					explosion.transform.parent = blacktower_exp_point5.transform;
					g_watched_object.transform.position = blacktower_exp_point5.transform.position;
					sound_crowd_voice1.PlayOneShot(sound_crowd_voice1.clip);

				}

			}else if( end_scene_enable_timer < 7.3f ){
				if (end_scene_exp_id == 6) {
					end_scene_exp_id = 7;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_explosion, blacktower_exp_point6.transform.position, Quaternion.LookRotation(new Vector3( 0, 50f ,0 )) );
					explosion.transform.localScale = new Vector3(140f,140f,140f);
					explosion.transform.parent = blacktower_exp_point6.transform;
					g_watched_object.transform.position = blacktower_exp_point6.transform.position;
				}

			}else if( end_scene_enable_timer < 12.8f ){
				if (end_scene_exp_id == 7) {
					end_scene_exp_id = 8;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_explosion, blacktower_exp_point7.transform.position, Quaternion.LookRotation(new Vector3( 0, 50f ,0 )) );
					explosion.transform.localScale = new Vector3(140f,140f,140f);
					explosion.transform.parent = blacktower_exp_point7.transform;
					g_watched_object.transform.position = blacktower_exp_point7.transform.position;
				}

			}else if( end_scene_enable_timer < 13.3f ){
				if (end_scene_exp_id == 8) {
					end_scene_exp_id = 9;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_explosion, blacktower_exp_point8.transform.position, Quaternion.LookRotation(new Vector3( 0, 50f ,0 )) );
					explosion.transform.localScale = new Vector3(140f,140f,140f);
					explosion.transform.parent = blacktower_exp_point8.transform;
					g_watched_object.transform.position = blacktower_exp_point8.transform.position;
				}

			}else if( end_scene_enable_timer < 13.7f ){
				if (end_scene_exp_id == 9) {
					end_scene_exp_id = 10;
					GameObject explosion = (GameObject)Instantiate( prefab_tower_explosion, blacktower_exp_point9.transform.position, Quaternion.LookRotation(new Vector3( 0, 50f ,0 )) );
					explosion.transform.localScale = new Vector3(140f,140f,140f);
					explosion.transform.parent = blacktower_exp_point9.transform;
					g_watched_object.transform.position = blacktower_exp_point9.transform.position;
				}

			}else if( end_scene_enable_timer < 20f ){
				if (end_scene_exp_id == 10) {
					end_scene_exp_id = 11;
				}

			}else if( end_scene_enable_timer < 60f ){	// 20秒経過後
				// After 20 s the watched object is parked and the ending picture shown. The giant
				// time, rescue time and HUD time all gain 10000 s, so neither the giant nor the
				// clock ends the scene.
				if (end_scene_exp_id == 11) {
					end_scene_exp_id = 12;
					g_watched_object.transform.position = new Vector3( 0, -10000, 0 );
					game_manager.gamegod_end_scene_working = 0;
					this.ui_image_end_picture.enabled = true;
					sound_crowd_voice1.PlayOneShot(sound_crowd_voice1.clip);
					sound_crowd_goal.PlayOneShot(sound_crowd_goal.clip);
					kyoshin_generate_time += 10000f; // 巨神兵時間延長
					game_manager.gamegod_rescue_extention_time += 10000f;
					nokori_time += 10000f;
				}
			}
		}


	}

	/// <summary>
	/// Called on the player side when the stage 9 goal is taken. It switches both this copy and
	/// game_manager to stage 10, adds 600 s to the giant and HUD times, and gives the AI boss 5000
	/// life and ability.
	/// </summary>
	private void final_battle_stage_set_user(){		// taldatia
		Debug.Log(" $$$ final_battle_stage_set_user is called");
		current_stage_select = 10;
		game_manager.gamegod_current_stage = 10;
		game_manager.gamegod_rescue_extention_time += 600f;
		kyoshin_generate_time += 600f;
		nokori_time += 600f;
		ai_platoon_ctl.boss_life = 5000f;
		ai_platoon_ctl.boss_ability = 5000f;

		g_enemy_boss.transform.position = new Vector3( game_manager.gamegod_enemy_boss_position [current_stage_select].x ,0f ,game_manager.gamegod_enemy_boss_position [current_stage_select].z );
		// The AI root has just moved, so its body is put back on the terrain 5 units above the new
		// spot.
		g_enemy_boss.GetComponent<platoon_ctl>().On_reset_body_position();
		g_watched_object.transform.position = g_enemy_boss.transform.position + new Vector3 ( 0, 58, 0);
		game_manager.gamegod_rescue_extention_time += 600f;

		// The AI gets the stage 10 supply wave count.
		ai_platoon_ctl.ai_fighter_add_number = game_manager.gamegod_enemy_fighter_add_number [current_stage_select] ;
		Debug.Log("ai_fighter_add_number(set_user #2527)  = "+ai_platoon_ctl.ai_fighter_add_number.ToString());
		g_goal_object.transform.position = game_manager.gamegod_goal_position [current_stage_select];	// taldatia #33
		if(game_manager.gamegod_system_language == 0){
			ui_game_result_text.text = "FINAL EVIL TROOPS COMING!!"; 
			ui_game_result_detail_text.text = "Actual Final Battle starts!!\nGet the FINAL GOAL on the top of the mountain!\nBeat Evil King and save the city!" ;
		}else{
			ui_game_result_text.text = "最後の敵軍が現れた!!";
			ui_game_result_detail_text.text = "本当の最後の戦いが始まった！\n山上の敵ゴールを落とせ！！\n邪悪王を打ち倒し白都市を守ってくれ！！" ;}
		// Shows the announcement for 10 s and gives the player 120 s of result time before the
		// outcome block can return to the menu.
		short_result_display_timer = 10f;
		game_result_display_time = 120f;
		goal_effect_enable = 1;
	}

	/// <summary>
	/// Called on the AI side when the AI boss falls on stage 9. It mirrors the player-side switch,
	/// also restoring this boss to full life and ability so its control branch runs again.
	/// </summary>
	private void final_battle_stage_set_ai(){
		Debug.Log(" $$$ final_battle_stage_set_ai is called");
		current_stage_select = 10;
		game_manager.gamegod_current_stage = 10;
		game_manager.gamegod_rescue_extention_time += 600f;
		user_platoon_ctl.kyoshin_generate_time += 600f;
		user_platoon_ctl.nokori_time += 600f;
		boss_life = enemy_life_max;
		boss_ability = enemy_ability_max;

		this.transform.position = new Vector3( game_manager.gamegod_enemy_boss_position [current_stage_select].x ,0f ,game_manager.gamegod_enemy_boss_position [current_stage_select].z );
		// The body is placed at the stored stage 10 position, including that position's stored y,
		// while the root is placed at y = 0.
		g_my_body.transform.position =game_manager.gamegod_enemy_boss_position [current_stage_select];
		g_watched_object.transform.position = this.transform.position + new Vector3 ( 0, 58, 0);
		game_manager.gamegod_rescue_extention_time += 600f;

		ai_fighter_add_number = game_manager.gamegod_enemy_fighter_add_number [current_stage_select] ;
		Debug.Log("ai_fighter_add_number(set_ai #2573) = "+ai_fighter_add_number.ToString());
		g_goal_object.transform.position = game_manager.gamegod_goal_position [current_stage_select];	// taldatia #33
		goal_effect_enable = 2;
		// The player's result time is first set to 2 and then to 120, so 120 s is the value that
		// stands.
		user_platoon_ctl.game_result_display_time = 2f;
		game_result_display_time = 120f;
		user_platoon_ctl.short_result_display_timer = 10f;
		user_platoon_ctl.game_result_display_time = 120f;
	}

	//  taldatia
	void OnCollisionEnter( Collision building_collision)
	{
		Debug.Log("boss_collision");
		// Only objects tagged "building" push the root back, by 10 × current speed × deltaTime.
		if(building_collision.gameObject.tag == "building" )
		{
			Debug.Log("building_collision");
			this.transform.position -= transform.forward * my_boss_current_speed * 10f * Time.deltaTime;		
		}
	}




	// ステージ別パラメータ設定
	private void stage_game_parameter_set(){
		// Places the root at the stage's stored position and angle, loads grid size and meteor
		// settings, and stores the goal at terrain height.
		int temp_p = current_stage_select;
		if (platoon_identify == 1) {
			this.transform.position = game_manager.gamegod_my_boss_position [temp_p];
			this.transform.eulerAngles = new Vector3 (0f, game_manager.gamegod_my_boss_angle [temp_p], 0f);
			boss_height_zero = Terrain.activeTerrain.terrainData.GetInterpolatedHeight ((this.transform.position.x + 250f) / Terrain.activeTerrain.terrainData.size.x, (this.transform.position.z + 250f) / Terrain.activeTerrain.terrainData.size.z);
			// The player body sits 4 units above the ground height plus the root height. The
			// meteor source is parented to it, so it follows the body.
			g_my_body.transform.position = this.transform.position + new Vector3 (0, boss_height_zero + 4f, 0);
			max_object_number_x = game_manager.gamegod_my_fighter_set_number [temp_p];
			max_object_number_z = game_manager.gamegod_my_fighter_set_number [temp_p];
			meteo_level = game_manager.gamegod_my_meteo_level [temp_p];
			meteo_fire_waittime = game_manager.gamegod_enemy_meteo_waittime [temp_p];
			meteo_fire_range = game_manager.gamegod_enemy_meteo_firerange [temp_p];

			g_magic_source.transform.parent = g_my_body.transform;

		} else {
			this.transform.position = game_manager.gamegod_enemy_boss_position [temp_p];
			this.transform.eulerAngles = new Vector3 (0f, game_manager.gamegod_enemy_boss_angle [temp_p], 0f);
			boss_height_zero = Terrain.activeTerrain.terrainData.GetInterpolatedHeight ((this.transform.position.x + 250f) / Terrain.activeTerrain.terrainData.size.x, (this.transform.position.z + 250f) / Terrain.activeTerrain.terrainData.size.z);
			// AI boss type 1 to 3 selects the body prefab. Type 1 is scaled to 0.07, and types 2
			// and 3 move the meteor source to their own offsets. Any other type keeps the body
			// assigned in the inspector.
			if (game_manager.gamegod_enemy_boss_type[game_manager.gamegod_current_stage] == 1) {
				Debug.Log("g_my_body instantiation");
				g_my_body = (GameObject)Instantiate( g_my_body1, new Vector3( 0f, boss_height_zero + 5f ,0f), Quaternion.identity);
				g_my_body.transform.localScale = new Vector3(0.07f,0.07f,0.07f);
				g_my_body.transform.parent = this.transform;
			} else if (game_manager.gamegod_enemy_boss_type[game_manager.gamegod_current_stage] == 2) {
				g_my_body = (GameObject)Instantiate( g_my_body2, new Vector3( 0f, boss_height_zero + 5f ,0f), Quaternion.identity);
				g_my_body.transform.parent = this.transform;
				g_magic_source.transform.parent = g_my_body.transform;

				g_magic_source.transform.localPosition = new Vector3( 0, 2f, 0.5f );
				g_magic_source.transform.localEulerAngles = new Vector3( 315f, 0f, 0f );
			} else if (game_manager.gamegod_enemy_boss_type[game_manager.gamegod_current_stage] == 3) {
				g_my_body = (GameObject)Instantiate( g_my_body3, new Vector3( 0f, boss_height_zero + 5f ,0f), Quaternion.identity);
				g_my_body.transform.parent = this.transform;
				g_magic_source.transform.parent = g_my_body.transform;

				g_magic_source.transform.localPosition = new Vector3( 0, 60f, 20f );
				g_magic_source.transform.localEulerAngles = new Vector3( 315f, 0f, 0f );
			};

			max_object_number_x = game_manager.gamegod_enemy_fighter_set_number [temp_p];
			max_object_number_z = game_manager.gamegod_enemy_fighter_set_number [temp_p];
			meteo_level = game_manager.gamegod_enemy_meteo_level [temp_p];
			meteo_fire_waittime = game_manager.gamegod_enemy_meteo_waittime [temp_p];
			meteo_fire_range = game_manager.gamegod_enemy_meteo_firerange [temp_p];
			ai_fighter_add_number = game_manager.gamegod_enemy_fighter_add_number [temp_p] ;
			Debug.Log("enemy meteo level = "+meteo_level.ToString("F1"));

			// Tagged so other code can find the AI boss body by tag.
			g_my_body.tag = "enemy_boss";

		}
		// ゴール座標設定
		float boss_height_goal = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( ( game_manager.gamegod_goal_position [temp_p].x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( game_manager.gamegod_goal_position [temp_p].z + 250f ) / Terrain.activeTerrain.terrainData.size.z) ;
		// The goal keeps the table's x and z but takes its height from the terrain. Both sides
		// measure distance_to_opposite_goal to this point.
		goal_position = new Vector3( game_manager.gamegod_goal_position [temp_p].x, boss_height_goal, game_manager.gamegod_goal_position [temp_p].z );

	}



	//ここから　追加兵員生成関係

	private void add_fighter()										// 新規に兵員を召喚する
	{
		// A player wave needs more than 36 losses. It spawns on the stage's generation point for
		// stages up to 9, or 20 units above ground at the boss on later stages.
		if (platoon_identify == 1 && (start_fighter_number - game_manager.gamegod_my_fighter_number > add_fighter_number)) {			// 自軍の場合、一定数以上減っていたら補充
			float f_height = 0;
			float gen_pos1_x_t = 0;
			float gen_pos1_z_t = 0;

			if (current_stage_select <= 9) {
				f_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( ( game_manager.gamegod_my_generation [game_manager.gamegod_current_stage].x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( game_manager.gamegod_my_generation [game_manager.gamegod_current_stage].z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
				gen_pos1_x_t = game_manager.gamegod_my_generation[game_manager.gamegod_current_stage].x;
				gen_pos1_z_t = game_manager.gamegod_my_generation[game_manager.gamegod_current_stage].z;
			} else {
				f_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( ( transform.position.x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( transform.position.z + 250f) / Terrain.activeTerrain.terrainData.size.z) + 20f;
				gen_pos1_x_t = transform.position.x;
				gen_pos1_z_t = transform.position.z;

			}
			sound_crowd_goal.PlayOneShot(sound_crowd_goal.clip);
			g_watched_object.transform.position = new Vector3 ( gen_pos1_x_t, f_height + 4, gen_pos1_z_t );

			// A 6 × 6 block at 1-unit spacing, extending toward −x and −z from the spawn point, 4
			// units above ground. This adds 36 to the live fighter count.
			for (int h = 0; h < 6; h++) {
				for (int g = 0; g < 6; g++) {
					k_num = g;
					add_fighter_number1++;
					GameObject fighter;
					fighter = (GameObject)Instantiate( prefab_people, new Vector3( -k_num * 1f + gen_pos1_x_t, 4 + f_height, -h * 1f + gen_pos1_z_t ), Quaternion.EulerAngles(new Vector3( 0f, 0f, 0f )));
					Debug.Log(new Vector3( -k_num * 1f + gen_pos1_x_t, 4 + f_height, -h * 1f + gen_pos1_z_t ));
					fighter.GetComponent<SpriteRenderer>().color = user_fighter_color + new Color (Random.value * 0.2f , Random.value * 0.2f, Random.value * 0.2f ); 
					fighter.tag = "my_fighter";
					game_manager.gamegod_my_fighter_number ++;
				}
			}
			// Raises the shared maximum so the result screen's loss count includes supplied
			// fighters.
			game_manager.gamegod_current_user_fighter_max_number += add_fighter_number1;	//taldatia 初期＋補充を総数の最大にするがゆえに必要
			// Restarts the cooldown and clears the request, so the next wave needs a new request
			// and a new wait.
			add_fighter_request = 0;
			add_fighter_enable_timer = 0f;
			add_fighter_enable = 0;
		}else if (platoon_identify == 2 && (start_fighter_number - game_manager.gamegod_enemy_fighter_number > add_fighter_number) && ai_fighter_add_number > 0){			// 敵軍の場合、一定数以上減っていたら補充
			ai_fighter_add_number -= 1 ; // aiの補充回数を減らす
			Debug.Log(" *** ai_fighter_add_number Decrement on #2719  : " + ai_fighter_add_number.ToString() );
			float f_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( ( game_manager.gamegod_enemy_generation [game_manager.gamegod_current_stage].x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( game_manager.gamegod_enemy_generation [game_manager.gamegod_current_stage].z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
			float gen_pos1_x_t = game_manager.gamegod_enemy_generation[game_manager.gamegod_current_stage].x;
			float gen_pos1_z_t = game_manager.gamegod_enemy_generation[game_manager.gamegod_current_stage].z;
			sound_crowd_goal.PlayOneShot(sound_crowd_goal.clip);
			g_watched_object.transform.position = new Vector3 ( gen_pos1_x_t, f_height + 4, gen_pos1_z_t );

			for( int h = 0; h < 6; h++ ){
				for( int g = 0; g < 6; g++ ){

					k_num = g;
					add_fighter_number2++;
					GameObject fighter2;
					fighter2 = (GameObject)Instantiate(prefab_people, new Vector3(k_num*1f + gen_pos1_x_t, 15f+f_height, h*1f + gen_pos1_z_t ), Quaternion.EulerAngles(new Vector3(0f,0f,0f)));
					fighter2.GetComponent<SpriteRenderer>().color = new Color(1f, (5-fighter_level)/5f, (5-fighter_level)/90f) + new Color (Random.value * 0.2f , Random.value * 0.2f, Random.value * 0.2f ); 

					fighter2.tag = "enemy_fighter";
					game_manager.gamegod_enemy_fighter_number ++;
				}
			}
			game_manager.gamegod_current_ai_fighter_max_number += add_fighter_number2;	//taldatia 初期＋補充を総数の最大にするがゆえに必要
			add_fighter_request = 0;
			add_fighter_enable_timer = 0f;
			add_fighter_enable = 0;
		}

	}

	/// <summary>
	/// Public so the other side can re-seat this body after moving the root. It drops the body to 5
	/// units above the terrain under the root.
	/// </summary>
	public void On_reset_body_position()
	{
		float temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( ( this.transform.position.x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( this.transform.position.z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
		g_my_body.transform.position = new Vector3 ( transform.position.x , temp_height + 5, transform.position.z);
	}
	//-------戦闘音プレイ-----------
	// taldatia

	public void On_fighter_sound()
	{
		// Plays nothing while the flag is 0. Otherwise it picks the first free source, in order
		// 1-2-3-4 or 3-4-1-2 with equal chance, at a random pitch from 0.2 to 1.0. If all four are
		// busy, nothing plays.
		if (fighter_sound_enable_flag == 1) {
			if (Random.value > 0.5f) {
				if ( !sound_fight1.isPlaying ){
					sound_fight1.pitch = 0.2f + 0.8f * UnityEngine.Random.value;
					sound_fight1.volume = 0.2f;
					sound_fight1.PlayOneShot(sound_fight1.clip);
					current_fight_sound_select = 1f;
				} else if ( !sound_fight2.isPlaying ){
					sound_fight2.pitch = 0.2f + 0.8f * UnityEngine.Random.value;
					sound_fight2.volume = 0.2f;
					sound_fight2.PlayOneShot(sound_fight2.clip);
					current_fight_sound_select = 2f;
				} else if ( !sound_fight3.isPlaying ){
					sound_fight3.pitch = 0.2f + 0.8f * UnityEngine.Random.value;
					sound_fight3.volume = 0.2f;
					sound_fight3.PlayOneShot(sound_fight3.clip);
					current_fight_sound_select = 3f;
				} else if ( !sound_fight4.isPlaying ){
					sound_fight4.pitch = 0.2f + 0.8f * UnityEngine.Random.value;
					sound_fight4.volume = 0.2f;
					sound_fight4.PlayOneShot(sound_fight4.clip);
					current_fight_sound_select = 0f;
				}

			}else{
				if ( !sound_fight3.isPlaying ){
					sound_fight3.pitch = 0.2f + 0.8f * UnityEngine.Random.value;
					sound_fight3.volume = 0.2f;
					sound_fight3.PlayOneShot(sound_fight3.clip);
					current_fight_sound_select = 1f;
				} else if ( !sound_fight4.isPlaying ){
					sound_fight4.pitch = 0.2f + 0.8f * UnityEngine.Random.value;
					sound_fight4.volume = 0.2f;
					sound_fight4.PlayOneShot(sound_fight4.clip);
					current_fight_sound_select = 2f;
				} else if ( !sound_fight1.isPlaying ){
					sound_fight1.pitch = 0.2f + 0.8f * UnityEngine.Random.value;
					sound_fight1.volume = 0.2f;
					sound_fight1.PlayOneShot(sound_fight1.clip);
					current_fight_sound_select = 3f;
				} else if ( !sound_fight2.isPlaying ){
					sound_fight2.pitch = 0.2f + 0.8f * UnityEngine.Random.value;
					sound_fight2.volume = 0.2f;
					sound_fight2.PlayOneShot(sound_fight2.clip);
					current_fight_sound_select = 0f;
				}
			}
		}
	}

	// 戦闘部隊コマンド
	public void On_my_fighter_command1()	// 1	
	{
		// Each command handler stores its command, plays a crowd sound and a voice clip, and cuts
		// an open panel to 0.7 s, which is 0.4 s on screen plus the 0.3 s closing animation.
		platoon_command = 1;
		sound_crowd_voice2.PlayOneShot(sound_crowd_voice2.clip);
		//--------
		sound_all_defense.PlayOneShot(sound_all_defense.clip);
		if (command_panel_display_timer > 0f){
			command_panel_display_timer = 0.7f;
		}
		//---------
	}
	public void On_my_fighter_command2()	// 2	
	{
		platoon_command = 2;
		sound_crowd_voice1.PlayOneShot(sound_crowd_voice1.clip);
		//--------
		sound_wide_spread.PlayOneShot(sound_wide_spread.clip);
		if (command_panel_display_timer > 0f){
			command_panel_display_timer = 0.7f;
		}

		//---------
	}
	public void On_my_fighter_command3()	// 3	
	{
		platoon_command = 3;
		sound_crowd_goal.PlayOneShot(sound_crowd_goal.clip);
		//--------
		sound_all_attack.PlayOneShot(sound_all_attack.clip);
		if (command_panel_display_timer > 0f){
			command_panel_display_timer = 0.7f;
		}
		//---------
	}
	public void On_my_fighter_command4()	// 4	
	{
		platoon_command = 4;
		sound_crowd_wow1.PlayOneShot(sound_crowd_wow1.clip);
		//--------
		sound_gather_up.PlayOneShot(sound_gather_up.clip);
		if (command_panel_display_timer > 0f){
			command_panel_display_timer = 0.7f;
		}
		//---------
	}
	public void On_my_fighter_command5()	// 5	
	{
		platoon_command = 5;
		sound_crowd_wow2.PlayOneShot(sound_crowd_wow2.clip);
		//--------
		sound_straight_line.PlayOneShot(sound_straight_line.clip);
		if (command_panel_display_timer > 0f){
			command_panel_display_timer = 0.7f;
		}
		//---------
	}
	public void On_my_fighter_command6()	// 6	
	{
		platoon_command = 6;
		sound_crowd_voice3.PlayOneShot(sound_crowd_voice3.clip);
		//--------
		sound_half_attack.PlayOneShot(sound_half_attack.clip);
		if (command_panel_display_timer > 0f){
			command_panel_display_timer = 0.7f;
		}
		//---------
	}
	/// <summary>
	/// Command 9 has a crowd sound but no voice clip.
	/// </summary>
	public void On_my_fighter_command9()	// 9	
	{
		platoon_command = 9;
		sound_crowd_wow1.PlayOneShot(sound_crowd_wow1.clip);
		if (command_panel_display_timer > 0f){
			command_panel_display_timer = 0.7f;
		}
	}
	public void On_my_fighter_command10()	// 10	
	{
		platoon_command = 10;
		sound_crowd_voice1.PlayOneShot(sound_crowd_voice1.clip);
		//--------
		sound_all_stay.PlayOneShot(sound_all_stay.clip);
		if (command_panel_display_timer > 0f){
			command_panel_display_timer = 0.7f;
		}
		//---------
	}

	//	taldatia 戦闘終了ボタンが押された。
	public void On_exit_battle(){
		// Leaving records a loss with no experience, sets the next stage one lower (never below 0)
		// and loads the menu scene at once.
		game_manager.gamegod_current_battle_experience = 0;
		game_manager.gamegod_current_battle_result = 2;
		game_manager.gamegod_next_stage = game_manager.gamegod_current_stage - 1;
		if (game_manager.gamegod_next_stage < 0) {
			game_manager.gamegod_next_stage = 0;};
		game_manager.gamegod_start_mode = 2;
		SceneManager.LoadScene("game_control_0");

	}
	// 	taldatia 兵員復活ボタンが押された。
	public void On_Add_Fighter()
	{
		// Only the player side accepts this. The request waits until the supply gates in Update
		// all hold.
		if (platoon_identify == 1) {								// ボタン経由でAIが兵員補充しないようにする
			add_fighter_request = 1;
			Debug.Log("button_input_accept for fighter add");
		}
	}

	//　バリア関連
	public void On_generate_barrier(){
		// Needs the interval to have passed and ability above the cost. The barrier is placed
		// ahead of and above the body by 10 + (defence − 1) / 2, for example 12 units for defence
		// level 5.
		if (platoon_identify == 1 && barrier_enable == 1 && boss_ability > defence_ability_comsure) {		// 一応enableをチェックする
			sound_crowd_wow1.PlayOneShot(sound_crowd_wow1.clip);
			barrier_timer = barrier_timer_init;					// taldatia バリアの持続時間初期化
			barrier_interval_timer = 0f;
			barrier_enable = 0;

			float barrier_offset = (game_manager.gamegod_my_ring_deffence - 1f)/2f;		// taldatia バリア
			g_barrier.transform.position = g_my_body.transform.position + g_my_body.transform.forward * (10f+ barrier_offset) + new Vector3(0f,10f+barrier_offset,0f);
			boss_ability -= defence_ability_comsure;
		}
	}

	// taldatia デバグ用ボタン
	public void On_magic_win(){
		// Instant win for testing: kills the AI boss and moves the player next to the current
		// goal. Stage 10 uses a different offset.
		if (platoon_identify == 1) {
			Debug.Log("magic_win start");
			ai_platoon_ctl.boss_life = -1f;

			Debug.Log(" magic_win_current_stage = " + current_stage_select.ToString ());

			if (current_stage_select != 10) {
				this.transform.position = game_manager.gamegod_goal_position [current_stage_select]+new Vector3(2,0,0);
				float temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( ( this.transform.position.x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( this.transform.position.z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
				g_my_body.transform.position = this.transform.position + new Vector3(0,temp_height+2, 0);
			} else {
				this.transform.position = new Vector3( game_manager.gamegod_goal_position[current_stage_select].x,0f,game_manager.gamegod_goal_position[current_stage_select].z )+new Vector3(0,2,-2);
				float temp_height = Terrain.activeTerrain.terrainData.GetInterpolatedHeight( ( this.transform.position.x + 250f) / Terrain.activeTerrain.terrainData.size.x ,( this.transform.position.z + 250f) / Terrain.activeTerrain.terrainData.size.z) ;
				g_my_body.transform.position = this.transform.position + new Vector3(0,temp_height + 2, 0);
			}
		}
	}

	/// <summary>
	/// Sets the player's life below zero, so the loss path in Update runs on the next frame.
	/// </summary>
	public void On_magic_death(){
		if (platoon_identify == 1) {
			boss_life = -1f;
		}
	}

	//taldatia command Panel
	public void On_command_panel_display(){
		if (platoon_identify == 1) {
			// A closed panel opens for 3 s. Pressing again while it is open cuts it to 0.7 s, so
			// it closes.
			if (command_panel_display_timer <= 0f){
				g_ui_command_panel.transform.localPosition = command_panel_original_pos;
				command_panel_display_timer = command_panel_display_settime;
			}else{
				command_panel_display_timer = 0.7f;
			}
		}
	}
	//taldatia rescue Panel

	public void On_rescue_panel_display(){
		if (platoon_identify == 1) {
			// Each rescue cover is re-synced from game_manager before the panel opens, so a rescue
			// used elsewhere shows as spent.
			if(game_manager.gamegod_time_rescue_enable > 0){
				this.ui_image_time_rescue_cover.enabled = false;
			}else{
				this.ui_image_time_rescue_cover.enabled = true;
			}
			if(game_manager.gamegod_ability_rescue_enable > 0){
				this.ui_image_ability_rescue_cover.enabled = false;
			}else{
				this.ui_image_ability_rescue_cover.enabled = true;
			}
			if(game_manager.gamegod_life_rescue_enable > 0){
				this.ui_image_life_rescue_cover.enabled = false;
			}else{
				this.ui_image_life_rescue_cover.enabled = true;
			}
			if (rescue_panel_display_timer <= 0f){
				g_ui_rescue_panel.transform.localPosition = rescue_panel_original_pos;
				rescue_panel_display_timer = rescue_panel_display_settime;
			}else{
				rescue_panel_display_timer = 0.7f;
			}
		}
	}

	//taldatia 時間延長
	public void On_time_extention(){
		if (platoon_identify == 1 && boss_life > 0f) {		// taldatia ステージ終了後のrescueを防止
			// Adds 300 s to both the giant time and the HUD countdown. The game_manager extension
			// is set to 300 rather than added to, and both enable flags are cleared.
			kyoshin_generate_time += 300f ;
			nokori_time += 300f ;
			game_manager.gamegod_rescue_extention_time = 300f;
			game_manager.gamegod_time_rescue_enable = 0;
			time_rescue_enable = 0;
			this.ui_image_time_rescue_cover.enabled = true;
			sound_time_extended.PlayOneShot(sound_time_extended.clip);

			if (rescue_panel_display_timer > 0f){
				rescue_panel_display_timer = 0.7f;
			}
		}
	}

	public void On_ability_extention(){
		if (platoon_identify == 1 && boss_life > 0f) {
			// Restores half the maximum, capped at the maximum. With a 2000 maximum, for example,
			// 1500 ability becomes 2000, not 2500.
			boss_ability += my_ability_max * 0.5f;									// taldatia 指揮官能力を回復させる。
			if (boss_ability > my_ability_max) {
				boss_ability = my_ability_max;
			}
			game_manager.gamegod_ability_rescue_enable = 0;
			ability_rescue_enable = 0;
			this.ui_image_ability_rescue_cover.enabled = true;
			sound_ability_extended.PlayOneShot(sound_ability_extended.clip);
			if (rescue_panel_display_timer > 0f){
				rescue_panel_display_timer = 0.7f;
			}
		}
	}

	public void On_life_extention(){
		if (platoon_identify == 1 && boss_life > 0f) {
			// Restores half the maximum life, capped at the maximum, only while the boss is alive.
			// The rescue is then marked as spent in game_manager.
			boss_life += my_life_max * 0.5f;								// taldatia 指揮官体力を回復させる。
			if (boss_life > my_life_max) {
				boss_life = my_life_max;
			}
			game_manager.gamegod_life_rescue_enable = 0;
			life_rescue_enable = 0;
			this.ui_image_life_rescue_cover.enabled = true;
			sound_life_extended.PlayOneShot(sound_life_extended.clip);
			if (rescue_panel_display_timer > 0f){
				rescue_panel_display_timer = 0.7f;
			}
		}
	}
}
