/*
 * Declares shared types: a shape-type enum, delegates for passing a string and signalling
 * completion, and static string-to-integer code tables.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace LaserScanning
{
    /// <summary>
    /// Values are explicit and non-contiguous, so integers cast to this enum must match these
    /// numbers exactly.
    /// </summary>
    public enum ShapeType : int { NullShape = 0, Point = 1, PolyLine = 3, Polygon = 5, Multipoint = 8 }
    public delegate void DelegateAddString(string s);
    public delegate void DelegateThreadFinished();
}
internal class CodeTables
{
    /// <summary>
    /// Both static tables stay null until assigned.
    /// </summary>
    internal static Dictionary<string, int> PrimaryCodes;
    internal static Dictionary<string, int> SecondaryCodes;
}
