using System;
using Microsoft.Xna.Framework;

namespace ElneNo
{
	/// <summary>
	/// Event data that carries the index of the player who triggered the event.
	/// </summary>
	internal class PlayerIndexEventArgs : EventArgs
	{
		/// <summary>
		/// The index is fixed at construction and exposed read-only.
		/// </summary>
		private PlayerIndex playerIndex;

		public PlayerIndexEventArgs (PlayerIndex playerIndex)
		{
			this.playerIndex = playerIndex;
		}

		/// <summary>
		/// Gets the index of the player who triggered this event.
		/// </summary>
		public PlayerIndex PlayerIndex { get { return playerIndex; } }
	}
}
