/*
 * Builds a player's Battle.net character page URL from the Region and Realm app settings. Spaces
 * in the realm become hyphens, apostrophes are dropped and everything is lowercased, so "Old
 * Town's Keep" becomes "old-towns-keep".
 */
using System;
using System.Linq;
using System.Text;

namespace RaidTracker.Core
{
    using System.Configuration;

    public class Utils
    {
        public static string BNetUrl(string playerName)
        {
            string realm = ConfigurationManager.AppSettings["Realm"].Replace(' ', '-').Replace("'","").ToLower();

            StringBuilder sb = new StringBuilder();
            sb.Append("http://");
            sb.Append(ConfigurationManager.AppSettings["Region"]);
            sb.Append(".battle.net/wow/en/character/"); // english requested
            sb.Append(realm);
            sb.Append("/");
            sb.Append(playerName.ToLower());
            sb.Append("/");

            return sb.ToString();
        }
    }
}
