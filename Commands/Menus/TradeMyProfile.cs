/*
 * Command subclass with a constant ID whose action hands off entirely to
 * Core.TradeFactory.MyProfile.
 */
using System;

namespace Commands.Menus
{
    class TradeMyProfile : Core.Command
    {

        public override string ID
        {
            get { return "My Profile"; }
        }

        public TradeMyProfile()
        {
        }

        /// <summary>
        /// The obj argument is never read, so any value, including null, makes the same call.
        /// </summary>
        public override void Action(object obj)
        {
            Core.TradeFactory.MyProfile("");
        }
    }
}
