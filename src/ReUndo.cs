using UnityEngine;
using System.Collections.Generic;

public static class ReUndo
{
    // The undo history of the magic page: its pixels before each fill or stroke.
    public static List<Color[]> pix = new List<Color[]>();
}
