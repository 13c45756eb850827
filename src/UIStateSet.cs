/// <summary>
/// Equipment mission state. LTUIInterface stores Close, Open and Complete as 0, 1 and 2.
/// </summary>
public enum UIStateSet
{
	Close,
	Open,
	Complete,
	Lock,
	Init
}
