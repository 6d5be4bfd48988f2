/// <summary>
/// The result chicken's animations, in the order of its sprite's animation list.
/// </summary>
public enum HendlAnims {
	AUFMERKSAM,
	EKSTASE,
	BEWUNDERUNG,
	ERSCHUETTERT,
	STAUNEN,
	TRAUER,
	ABSCHEU,
	WUT
}
