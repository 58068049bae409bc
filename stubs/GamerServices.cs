// Stand-in for Xbox LIVE sign-in and the Marketplace (XNA GamerServices), which MonoGame does not
// have and which is not rebuilt here. Nobody is ever signed in, there is no Guide overlay, and the
// store answers unpaid: the game runs as the trial. Only a test's own call may set IsTrialMode.
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        //The Guide overlay never opens here.
        public static bool IsVisible
        {
            get { return false; }
        }

        //The stand-in store answers unpaid until a test's own call says otherwise.
        public static bool IsTrialMode { get; set; } = true;

        //Function to open the Marketplace: there is no store to open.
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent
        {
            get { return false; }
        }
    }

    public class SignedInGamer
    {
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        //Nobody is signed in on any pad.
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }
}
