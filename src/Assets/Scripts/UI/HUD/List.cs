/*
 * Declares an empty internal class with no members or behavior.
 */
using System.Collections.Generic;

namespace Assets.Scripts.UI.HUD
{
    class List
    {
    }
}
