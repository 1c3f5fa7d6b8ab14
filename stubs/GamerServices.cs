// Stands in for the Xbox LIVE Gamer Services of XNA 4.0 (Microsoft.Xna.Framework.GamerServices:
// Guide, Gamer, SignedInGamer, privileges, rich presence), which MonoGame does not have. Profiles
// are local only: a controller gets one when the Guide is asked to sign in, none is signed in to
// LIVE, none may buy, and the game stays a trial. Avatars are in Avatar.cs.
#region Using Statements
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Microsoft.Xna.Framework.GamerServices
{
    #region Guide

    /// <summary>
    /// The system Guide. It never stays open: sign-in is done before ShowSignIn returns, and the
    /// marketplace sells nothing.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// True while the game runs as a trial. Nothing in the game turns it off; only a test may
        /// set it.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// Whether the Guide is on screen. It never is.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Opens the marketplace for a player. It closes again with nothing bought.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        /// <summary>
        /// Signs a local profile in on connected controllers that have none, in controller order,
        /// at most paneCount of them, and raises SignedInGamer.SignedIn for each before returning.
        /// Only local profiles exist, so onlineOnly changes nothing.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            for (int i = 0; i < 4 && paneCount > 0; i++)
            {
                PlayerIndex playerIndex = (PlayerIndex)i;
                if (GamePad.GetState(playerIndex).IsConnected && Gamer.SignedInGamers[playerIndex] == null)
                {
                    SignedInGamer.SignIn(playerIndex);
                    paneCount--;
                }
            }
        }
    }

    #endregion

    #region Gamers

    /// <summary>
    /// A player known by a gamertag.
    /// </summary>
    public class Gamer
    {
        static readonly List<SignedInGamer> signedInList = new List<SignedInGamer>();
        static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection(signedInList);

        internal Gamer(string gamertag)
        {
            Gamertag = gamertag;
        }

        /// <summary>
        /// The profiles signed in on this machine, live: sign-ins show here at once.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }

        internal static void Add(SignedInGamer gamer)
        {
            signedInList.Add(gamer);
        }

        /// <summary>
        /// The gamer's name.
        /// </summary>
        public string Gamertag { get; private set; }

        /// <summary>
        /// Anything the game wants to keep with this gamer.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Gives the gamertag.
        /// </summary>
        public override string ToString()
        {
            return Gamertag;
        }
    }

    /// <summary>
    /// A local profile signed in on a controller, named "Player 1" to "Player 4" after it.
    /// </summary>
    public sealed class SignedInGamer : Gamer
    {
        /// <summary>
        /// Raised when a profile signs in, with that profile in the arguments.
        /// </summary>
        public static event EventHandler<SignedInEventArgs> SignedIn;

        SignedInGamer(PlayerIndex playerIndex)
            : base("Player " + ((int)playerIndex + 1))
        {
            PlayerIndex = playerIndex;
            Privileges = new GamerPrivileges();
            Presence = new GamerPresence();
        }

        /// <summary>
        /// Signs a new profile in on a controller and raises SignedIn.
        /// </summary>
        internal static void SignIn(PlayerIndex playerIndex)
        {
            SignedInGamer gamer = new SignedInGamer(playerIndex);
            Add(gamer);
            if (SignedIn != null)
            {
                SignedIn(null, new SignedInEventArgs(gamer));
            }
        }

        /// <summary>
        /// The controller this profile is signed in on.
        /// </summary>
        public PlayerIndex PlayerIndex { get; private set; }

        /// <summary>
        /// Always false: every profile here is a real local profile.
        /// </summary>
        public bool IsGuest
        {
            get { return false; }
        }

        /// <summary>
        /// Always false: there is no Xbox LIVE.
        /// </summary>
        public bool IsSignedInToLive
        {
            get { return false; }
        }

        /// <summary>
        /// What this profile is allowed to do.
        /// </summary>
        public GamerPrivileges Privileges { get; private set; }

        /// <summary>
        /// The rich presence shown to this profile's friends.
        /// </summary>
        public GamerPresence Presence { get; private set; }
    }

    /// <summary>
    /// The signed-in profiles, enumerable and looked up by controller.
    /// </summary>
    public sealed class SignedInGamerCollection : ReadOnlyCollection<SignedInGamer>
    {
        internal SignedInGamerCollection(IList<SignedInGamer> list)
            : base(list)
        {
        }

        /// <summary>
        /// The profile signed in on a controller, or null when it has none.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get
            {
                foreach (SignedInGamer gamer in this)
                {
                    if (gamer.PlayerIndex == index)
                    {
                        return gamer;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Arguments of SignedInGamer.SignedIn.
    /// </summary>
    public class SignedInEventArgs : EventArgs
    {
        public SignedInEventArgs(SignedInGamer gamer)
        {
            Gamer = gamer;
        }

        /// <summary>
        /// The profile that signed in.
        /// </summary>
        public SignedInGamer Gamer { get; private set; }
    }

    /// <summary>
    /// What a profile may do. A local profile may not buy.
    /// </summary>
    public sealed class GamerPrivileges
    {
        /// <summary>
        /// Always false: a local profile cannot buy content.
        /// </summary>
        public bool AllowPurchaseContent
        {
            get { return false; }
        }
    }

    #endregion

    #region Presence

    /// <summary>
    /// The rich presence of a profile. With no LIVE it is only kept, never shown.
    /// </summary>
    public sealed class GamerPresence
    {
        /// <summary>
        /// What the gamer is doing.
        /// </summary>
        public GamerPresenceMode PresenceMode { get; set; }
    }

    /// <summary>
    /// The rich presence strings the game sets.
    /// </summary>
    public enum GamerPresenceMode
    {
        AtMenu,
        DifficultyExtreme,
        DifficultyHard,
        FreePlay,
        LocalCoOp,
        LocalVersus,
        OnMenuGeneric,
    }

    #endregion

    #region Component

    /// <summary>
    /// The component that runs Gamer Services. Nothing here needs running.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    #endregion
}
