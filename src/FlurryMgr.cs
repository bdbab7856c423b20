using UnityEngine;

public class FlurryMgr   
{
	
	/// <summary>
	/// Sent to Java as the member's ordinal through OnFlurry. Inserting or reordering members
	/// changes the numbers sent, so new members belong at the end.
	/// </summary>
	public enum FlurryType
	{
		stage_stage,			//阶段选择	stage
		stage_level,			//难度选择	stage_diff
		stage_win,				//过关成功	stage_diff 成功次数+1
		stage_loss,				//过关失败	stage_diff 成功次数+1
		stage_stagetask,		//阶段任务	stage_获得的gem
		stage_playtimes,		//游戏时间	stage_playtimes_关卡
		stage_playtimes01,		//游戏时间	stage_playtimes_关卡_defeated 20切成5次播放
		stage_playtimes02,
		stage_playtimes03,
		stage_playtimesfail,		//游戏时间	stage_playtimes_关卡_Quit 20切成5次播放
		gem_buy,					//gem购买	gem_buy_index
		LTO_buysuccess,			//LTO购买
		coin_buy,				//coin购买
		buy_car_coin,			//用coin解锁车	buy_carname
		buy_equip_coin,			//用coin解锁道具	buy_equip_carname_equipname
		buy_car_Diamond,		//用钻石解锁车	buy_carname_level
		buy_equip_Diamond,		//用钻石解锁道具	buy_equip_carname_equipname_level
		car_up_speed,			//车辆升级	carName_speed_当前等级
		car_up_attack,			//车辆升级	carName_attack_当前等级
		car_up_hp,				//车辆升级	carName_hp_当前等级
		dailytask,				//每日任务	task_当前难度_类型_获得的金币数

		LTO_show,				//弹出次数统计
		LTO_buy,				//点击次数统计
		LTO_success,				//购买成功level_index
		LTO_Level,					//等级
		More_Game_click, 	   //More game 统计
		daily_bonus,			//领取DailyBonus卡片类目，日类目


		Ads_show,				//View广告展示次数	Ads_广告类型（插屏大图）

		guideFirstGame,			//首次进入游戏
		guideStep1,				//首次进入主页
		guideStep2,				//首次进入主页
		guideCombat,				//首次进入主页
		guideKingCup,				//首次进入主页
		guideCombat_V2,				//首次进入主页

		stage_stage_goodDevice,			
		stage_stage_poorDevice,		
		stage_home,
		stage_restart1,
		stage_restart2,
		
		
	}	

	public const int GuideCombatStep1 = 1;
	public const int GuideCombatStep2 = 2;
	
}
