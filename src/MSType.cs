/*
 * Enum with two values that tells music apart from sound.
 */
using UnityEngine;

public enum MSType
{
    Music,
    Sound,
}
