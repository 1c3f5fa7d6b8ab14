using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace ElneNo
{
    /// <summary>
    /// A simple class defining the string being printed and a screen position
    /// </summary>
    public class Text
    {
        /// <summary>
        /// Screen Position
        /// </summary>
        public Vector2 Pos;

        /// <summary>
        /// String value to be printed to the screen
        /// </summary>
        public string Str;

        /// <summary>
        /// Color value (defaults to white)
        /// </summary>
        public Color Color = Color.White;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="p">Position</param>
        /// <param name="s">String</param>
        public Text(Vector2 p, string s)
        {
            // The constructor leaves Color white; callers assign it afterwards to change it.
            Pos = p;
            Str = s;
        }
    }
}
