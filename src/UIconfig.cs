/*
 * Holds fixed UI configuration as static members of a MonoBehaviour, so callers read them without
 * an instance. It has const sprite names, panel jump codes and game-state codes, which
 * LTUIInterface state values are compared against. It also has static tables of stats, costs, icon
 * names and text. Several tables have four rows, matching the four HeroUpdate_name entries, while
 * others, such as menuHeroName, HeroAnimationFbx and roleskillname, have three. The tables are not
 * readonly, so any code can change their contents at runtime.
 */
using UnityEngine;

public class UIconfig : MonoBehaviour
{
	#region 精灵配置

	//首页角色动画超炫效果跳转到角色更新界面
	public const string heroUpdateStartgame = "game_start";
	public const string heroUpdateOpenHero = "open_hero";
	public const string menuOpenHero = "openhero";
	public const string menuUpdate = "hero_lvup";
	
	//首页音乐开关及按钮切换
	public const string menuMusic = "main_music";
	public const string menuUnMusic = "main_unmusic";
	
	//首页生命气泡切换
	public const string menuLife_fill = "smallstart";
	public const string menuLife_empty = "smallxiaoxinxin";
	
	//UI 提示是获得或者已经获得
	public const string getWords = "equip";
	public const string alreadyWords = "equipalready";
	
	//UI 最大级别提示
	public const string AwardsSpriteName = "button_back";
	/// <summary>
	/// UIUpdateRoleProperty puts AwardsSpriteName on the to-top button below level 4 and
	/// UnAwardsSpriteName at level 4 or above.
	/// </summary>
	public const string UnAwardsSpriteName = "button_unclick";
	
	/// <summary>
	/// The add-one button's sprites: toTop at the level cap and UntoTop below it.
	/// </summary>
	public const string toTop = "toplevel";
	public const string UntoTop = "upgrade";

	/// <summary>
	/// Three distinct codes, 0 to 2.
	/// </summary>
	public const int GOTO_ITEMPANEL = 0;
	public const int GOTO_ROLEPANEL = 1;
	public const int GOTO_SKILLPANEL = 2;
	#endregion
	
	#region 状态机

	/// <summary>
	/// -1 means no state, and the other codes run from 0 to 21 with no gaps or duplicates;
	/// UIUpdateRoleProperty handles Escape only in state 11 and sets state 7 when it returns.
	/// </summary>
	public const int GS_GAME_NULL = -1;
	public const int GS_GAME_MAINMENU = 0;
	public const int GS_GAME_PAUSE = 1;
	public const int GS_GAME_OVER_ACCOUNT = 2;
	public const int GS_GAME_RUN = 3;
	public const int GS_GAME_LOAD = 4;
	public const int GS_GAME_HELP = 5;
	public const int GS_GAME_ABOUT = 6;
	public const int GS_GAME_UPDATE_HERO = 7;
	public const int GS_GAME_UPDATE_HERO_ITEM = 8;
	public const int GS_GAME_UPDATE_HERO_SKILL = 9;
	public const int GS_GAME_UPDATE_HERO_SKILL_UPDATE = 10;
	public const int GS_GAME_UPDATE_HERO_ROLE = 11;
	public const int GS_GAME_RUN_ITEM = 12;
	public const int GS_GAME_RUN_SKILL = 13;
	public const int GS_GAME_RUN_SKILL_UPDATE = 14;
	public const int GS_GAME_RUN_ROLE = 15;
	public const int GS_GAME_SHOP = 16;
	public const int GS_GAME_DIEOVER = 17;
	public const int GS_GAME_TOOLS_SHOP = 18;
	public const int GS_GAME_TIPSHOW = 19;
	public const int GS_GAME_ACTIVITYCENTER = 20;
	public const int GS_GAME_RANK = 21;

	#endregion


	#region 读表

	/// <summary>
	/// Static rather than const, so the 720 by 1280 reference size can be changed at runtime.
	/// </summary>
	public static int UI_WIDTH = 720;
	public static int UI_HEIGHT = 1280;
	
	//英雄最大级别限制
	public static int RoleMax = 4;

	/// <summary>
	/// Matches the five level columns of AttackAdd, MaxHP and the other [4, 5] tables.
	/// </summary>
	public static int RoleMaxLevel = 5;


	//英雄菜单文字描述
	public static string[] menuheroTextDesc = new string[] {
		"hero_description",
		"hero_description2",
		"hero_description3"
	};

	//英雄属性提升UI 字体
	public static string[] menulevelmoreIcon = new string[] {
		"four",
		"three",
		"two",
		"one",
		"null"
	};
	
	//英雄名字
	public static string[] menuHeroName = new string[] {
		"heroname_01",
		"heroname_02",
		"heroname_03"
	};

	//英雄动画
	public static string[] HeroAnimationFbx = new string[] {
		"js",
		"bingnv",
		"lanmao"
	};

	//英雄明星数及级别
	public static int[] heroStars = new int[] {
		3,
		3,
		4,
		5
	};
	//英雄每级增加攻击力
	public static int[,] AttackAdd = new int[4, 5] {
		{150, 250, 500, 800, 1200},
		{100, 200, 400, 600, 1000},
		{100, 200, 400, 600, 1000},
		{200, 400, 650, 1000, 1500}
	};

	//英雄物品增加攻击力
	public static int[] EquipAttackAdd = new int[4]{
		0,
		0,
		0,
		0
	};
	
	//英雄每级增加的最大生命值
	public static int[,] MaxHP = new int[4, 5] {
		{200, 300, 500, 1000, 2000},
		{200, 300, 500, 1000, 2000},
		{300, 450, 600, 1000, 2000},
		{400, 500, 600, 1200, 2200},
	};

	//英雄技能幸运值
	public static int[,] Lucky = new int[4, 5] {
		{10, 15, 25, 40,60},
		{10, 15, 25, 40,60},
		{10, 15, 25, 40,60},
		{10, 15, 25, 40,60}
	};
	
	//英雄技能花费
	public static int[,] SkillCost = new int[4, 5] {
		{100, 90, 80, 70, 60},
		{100, 90, 80, 70, 60},
		{100, 90, 80, 70, 60},
		{100, 90, 80, 70, 60}
	};

	//英雄物品使用时间
	public static int[,] ToolsTime = new int[4, 5] {
		{5, 10, 15, 20, 30},
		{5, 10, 15, 20, 30},
		{5, 10, 15, 20, 30},
		{5, 10, 15, 20, 30}
	};
	//英雄技能使用时间
	public static int[,]skillTime = new int[4, 5]{
		{3, 4,6,9, 12}, 
		{3, 4,6,9, 12},
		{3, 4,6,9, 12},
		{3, 4,6,9, 12}
	};

	//英雄金币
	public static int[,] CoinsAdd = new int[4, 5]{
		{0,5,10,15,20},
		{0,5,10,15,20},
		{0,5,10,15,20},
		{0,5,10,15,20}
	};
	
	/// <summary>
	/// Every row runs 1 to 5.
	/// </summary>
	public static int[,] LifeAdd = new int[4, 5]{
		{1,2,3,4,5}, 
		{1,2,3,4,5},
		{1,2,3,4,5},
		{1,2,3,4,5}
	};

	/// <summary>
	/// Four names, in the same order as IconName and gameRunHead.
	/// </summary>
	public static string[] HeroUpdate_name = new string[] {
		"剑圣",
		"冰女",
		"蓝猫",
		"伊利丹"
	};

	//角色头像
	public static string[] IconName = new string[] {
		"hero_touxiang",
		"hero_touxiang2",
		"hero_touxiang3",
		"hero_touxiang4"
	};
	//角色动画
	public static string[] actionName = new string[] {
		"stand",
		"selected"
	};

	//技能升级攻击力
	public static int[,,]  skillupdateAttack = new int[4,4,3] 
	{
		{
			{3000,5000,8000},
			{0,0,0},
			{0,0,0},
			{0,0,0}

		},
		{
			{2000,3000,5000},
			{0,0,0},
			{0,0,0},
			{0,0,0}
		},
		{
			{-1,-1,-1},
			{0,0,0},
			{0,0,0},
			{0,0,0}
		},
		{
			{-1,-1,-1},
			{0,0,0},
			{0,0,0},
			{0,0,0}
		}
		
	};
	
	//技能升级持续时间
	public static int[,,] skillupdateUseTime = new int[3,4,3]
	 {
		{
			{4,6,8},{4,6,8},{10000,10000,10000},{10000,10000,10000}
		},
		{
			{4,6,8},{4,6,8},{10000,10000,10000},{10000,10000,10000}
		}, 
		{
			{4,6,8},{4,6,8},{10000,10000,10000},{10000,10000,10000}
		}
	};
	
	//技能升级描述
	public static string[,] skillUpdateSpecialDesc = new string[3,4]{
		{
			"使用时人物四周出现旋风，对所有障碍均无敌。",
			"使英雄在一段时间内隐身，可穿越障碍及敌人。",
			"使用时，人物前方降落一片闪电，范围性攻击敌人。",
			"使用时，人物前方降落无数火球，击中敌人。"
		},
		{
			"范围性打击敌方目标。",
			"一段时间内，可抵挡来自敌方的伤害。",
			"使用时，人物前方降落一片闪电，范围性攻击敌人。",
			"使用时，人物前方降落无数火球，击中敌人。"
		},
		{
			"使用时，变身雪球，无敌向前滚动，辗压一切。",
			"略",
			"使用时，人物前方降落一片闪电，范围性攻击敌人。",
			"使用时，人物前方降落无数火球，击中敌人。"

		}
	};
	
	//技能名称
	public static string[,]  roleskillname = new string[3,4] {
		{ "旋风斩，","暗影步，","闪电风暴。","火焰风暴，"},
		{ "冰霜新星，","魔法护盾，","闪电风暴。","火焰风暴。"},
		{"雪球，","自然之助，","闪电风暴。" ,"火焰风暴。"}
	};

	//技能专属标识
	public static string[,]  roleskillZhuanshu = new string[4,4] {
		{ "剑圣专属","剑圣专属","",""},
		{ "冰女专属","冰女专属","",""},
		{ "蓝猫专属","蓝猫专属","","" },
		{"伊利丹专属", "伊利丹专属","",""}
	};

	//技能Icon
	public static string[,] skillIcon = new string[4,5]{
		{"1heroskill1","1heroskill2","skillall1","skillall2",""},
		{"2heroskill1","2heroskill2","skillall1","skillall2",""},
		{"3heroskill1","3heroskill2","skillall1","skillall2",""},
		{"4heroskill1","4heroskill2","skillall1","skillall2",""},
	};

	//装备名称
	public static string[,]  Equip_name = new string[4, 6] {
		{ "幽灵系带", "支配头盔", "飞鞋", "强袭铠甲", "幻影斧", "蝴蝶" },
		{ "空灵挂件", "秘法鞋", "纷争面纱", "A杖", "死灵书", "希瓦的守护" },
		{ "相位鞋", "刃甲", "挑战头巾", "梅肯", "黑皇杖", "血精石" } ,
		{ "幽灵系带", "支配头盔", "飞鞋", "强袭铠甲", "幻影斧", "蝴蝶" }
	};

	//奖励图标
	public static string[, ] gameAwardIcon1_name = new string[, ] { 
		{ "0item1","0item2","0item3" ,"0item4" ,"0item5" ,"0item6"}, 
		{ "1item1","1item2","1item3" ,"1item4" ,"1item5" ,"1item6"},
		{ "2item1","2item2","2item3" ,"2item4" ,"2item5" ,"2item6"}, 
		{ "3item1","3item2","3item3" ,"3item4" ,"3item5" ,"3item6"} 
	};
	
	//金币图标
	public static string[, ] gameAwardIcon2_name = new string[, ] { 
		{ "coin_1000","coin_1000", "coin_3000","coin_3000", "coin_8000","coin_8000"}, 
		{ "demon_100","demon_100", "demon_300","demon_300", "demon_800","demon_800"}, 
		{ "coin_1000","demon_100", "coin_3000","demon_300", "coin_8000","demon_800"}
	};
	
	//英雄属性更新花费
	public static int[,] heroupdateNeedRMB = new int[7, 6] {
		{ 2, 2, 2, 2, 0, 0 },
		{ 2, 2, 2, 2, 0, 0 },
		{ 2, 2, 2, 2, 0, 0 },
		{ 2, 2, 2, 2, 0, 0 },
		{ 2, 2, 2, 2, 0, 0 },
		{ 2, 2, 2, 2, 0, 0 },
		{2,2,2,2,0,0},
	};
	
	//直接更新到5级需要花费多少RMB
	public static int[] heroToTopNeedRMB = new int[4]{
		4,
		4,
		4,
		4
	};
	
	//奋战到终结英雄技能恢复技能需要花费
	public static int[] DieOverCost = new int[9]{
		200,
		400,
		600,
		800,
		1000,
		1500,
		2500,
		4000,
		6000
	};
	
	/// <summary>
	/// Four head sprites, in the same order as IconName.
	/// </summary>
	public static string[] gameRunHead = new string[]{
		"renwutouxiang",
		"renwutouxiang2",
		"renwutouxiang3",
		"renwutouxiang4"
	};

	/// <summary>
	/// Eight tip names.
	/// </summary>
	public static string[] gamerunTips = new string[] {
		"game_word01",
		"game_word02",
		"game_word03",
		"game_word04",
		"game_word05",
		"game_word06",
		"game_word07",
		"game_word08"
	};

	/// <summary>
	/// Three entries each, index-aligned with CoinsPay below.
	/// </summary>
	public static int[] DiamontsPay = new int[3]{
		100,
		300,
		800
	};
	public static int[] CoinsPay = new int[3]{
		1000,
		3000,
		8000
	};

	/// <summary>
	/// Eight entries, the same count as gamerunTips.
	/// </summary>
	public static string[] Xiala_ZiTips = new string[]{
		"准备出战",
		"全军出击",
		"线上争霸战",
		"入侵野战",
		"一塔攻坚战",
		"Gank",
		"中路大混战",
		"反Gank"
	};



	/// <summary>
	/// Fifteen rows of five strings, and in every row columns 1, 3 and 4 hold the same text; three
	/// column-0 entries end with a tab.
	/// </summary>
	public static string[,] JuQingTxt = new string[15, 5] {
		{"战争号角响彻全场！战无不胜的英雄们，出发吧！","为了我们不朽的誓言，一定要攻入敌方，夺取全部阵地。","为了冰雪长存，攻入敌方，将他们变成冰雕。","为了我们不朽的誓言，一定要攻入敌方，夺取全部阵地。","为了我们不朽的誓言，一定要攻入敌方，夺取全部阵地。"},
		{"小心前方的炸弹，碰到炸弹可是会受伤的哦","小小的陷阱妨碍不了我。","小小的陷阱妨碍不了我。","小小的陷阱妨碍不了我。","小小的陷阱妨碍不了我。"},
		{"敌方英雄已经出现，击溃他！","不知死活的鼠辈，尝尝我的利刃，让他零补刀。","告诉我，你想变成什么样的冰雕？","不知死活的鼠辈，尝尝我的利刃，让他零补刀。","不知死活的鼠辈，尝尝我的利刃，让他零补刀。"},
		{"干的不错！敌方英雄已经逃走，一定要彻底剿灭他！","想逃，没那么容易，我送你回老家！","想去哪？你这个胆小鬼，变成我的冰雕收藏吧。","想逃，没那么容易，我送你回老家！","想逃，没那么容易，我送你回老家！"},
		{"前方出现敌人投尸车，看来他们真是有备而来。","该死！一定要守住1塔，才能夺回主动权，拼了！","该死的敌人。我的寒冰会守护住1塔。","该死！一定要守住1塔，才能夺回主动权，拼了！","该死！一定要守住1塔，才能夺回主动权，拼了！"},
		{"兵线优势，现在从后路偷袭包抄，顺便做个补给吧！","Gank，这招一定让他们全线崩溃。","呵呵，寒冰悄悄的偷袭他们！","Gank，这招一定让他们全线崩溃。","Gank，这招一定让他们全线崩溃。"},
		{"我方英雄前来支援，你不是一个人在战斗。","好极了，大家一起上，逼他们团战。","大家跟随我的寒冰，迎接团战！","好极了，大家一起上，逼他们团战。","好极了，大家一起上，逼他们团战。"},
		{"已经到达敌方阵营，敌方怪物越来越强，要小心应付。","好极了，为了荣誉，一定会战斗到最终胜利。","加油，胜利就在眼前！","好极了，为了荣誉，一定会战斗到最终胜利。","好极了，为了荣誉，一定会战斗到最终胜利。"},
		{"不好，前方有敌人架设的强劲boss，要携带好自己的装备，及时做必要的补给。\t","这帮不知死活的蠢货，非要让他们尝尝我的利刃！","愚蠢的敌人，我要让你们尝尝最恐怖的寒冷！","这帮不知死活的蠢货，非要让他们尝尝我的利刃！","这帮不知死活的蠢货，非要让他们尝尝我的利刃！"},
		{"敌人地宫已经失陷，残余势力已经被迫撤到2塔以后，赶快占领地宫。\t","不知道有没有适合我的装备，赶快看看！","这件装备是我的！","不知道有没有适合我的装备，赶快看看！","不知道有没有适合我的装备，赶快看看！"},
		{"不要将任何物资留给敌人！","越到敌人腹地，越砍得过瘾！","冰雪长存，真是开心啊！","越到敌人腹地，越砍得过瘾！","越到敌人腹地，越砍得过瘾！"},
		{"反攻的号角已经吹响！英雄们已经不断集结。","快随我一同杀进地方阵营，夺取属于我们的领土阵地。","快随我一同杀进地方阵营，夺取属于我们的领土阵地。","快随我一同杀进地方阵营，夺取属于我们的领土阵地。","快随我一同杀进地方阵营，夺取属于我们的领土阵地。"},
		{"前方是敌人防守高低，敌人火力凶猛，注意及时补给。\t","我要释放心中的怒火，占领敌方高地！","冰雪将在敌方的高地降临！","我要释放心中的怒火，占领敌方高地！","我要释放心中的怒火，占领敌方高地！"},
		{"胜利在望，但是别着急，休养生息迎接最后的决战！","胜利在望，但是别着急，休养生息迎接最后的决战！","胜利在望，但是别着急，休养生息迎接最后的决战！","胜利在望，但是别着急，休养生息迎接最后的决战！","胜利在望，但是别着急，休养生息迎接最后的决战！"},
		{"最后的决战，攻下对方主城！","我让他们彻底回老家！","我让他们彻底回老家！","我让他们彻底回老家！","我让他们彻底回老家！"},
	};

	#endregion






}
