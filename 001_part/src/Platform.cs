using System;

[Serializable]
public enum Platform
{
    /// <summary>
    /// Numbering starts at 1, so default(Platform), which is 0, names no member.
    /// </summary>
    iOS = 1,
	Android = 2,
	Windows = 3,
	Linux = 4,
	Mac = 5,
	Web = 6,
	Flash = 7
}
