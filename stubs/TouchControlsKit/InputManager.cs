// Stand-in for TouchControlsKit's touch sticks: the host holds each stick's axes as the player's
// thumbs would.
using System.Collections.Generic;

namespace TouchControlsKit
{
    public static class InputManager
    {
        /// <summary>Axis values by stick and axis name ("Horizontal" or "Vertical"), set by the host.</summary>
        public static readonly Dictionary<(string stick, string axis), float> axes = new Dictionary<(string, string), float>();

        public static float GetAxis(string controllerName, string axisName) =>
            axes.TryGetValue((controllerName, axisName), out var value) ? value : 0;
    }
}
