using System;

/// <summary>
/// What a bonus slot of GUIController_Bonus holds.
/// </summary>
[Serializable]
public enum BonusType
{
	BonusTypeNone,
	BonusTypeShield,
	BonusTypeTime,
	BonusTypeWeapon
}
