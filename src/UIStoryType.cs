/// <summary>
/// Story stages, numbered from 1 (LTUIInterface.setXiaLaKuang stores value - 1; stage 7 is
/// UIconfig.Xiala_ZiTips[6], 中路大混战).
/// </summary>
public enum UIStoryType
{
	Story7_ZhongLuDaHunZhan = 7
}
