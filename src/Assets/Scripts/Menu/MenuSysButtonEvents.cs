/*
 * Declares an empty class deriving from MenuSysData that adds no members of its own.
 */
using UnityEngine;

#region Menu System Button Events Class
public class MenuSysButtonEvents : MenuSysData
{
}
#endregion
