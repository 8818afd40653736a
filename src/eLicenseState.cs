/*
 * Defines four license states; an unassigned eLicenseState defaults to LICENSED, value zero.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public enum eLicenseState
{
    LICENSED,
    NOT_LICENSED,
    UNDEFINE,
    NOT_CHECKED
}
