/*
 * Script-callable web service that suggests player names: it returns up to count names from the
 * players table that start with the typed prefix, using a fresh data context for each request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace RaidTracker.Admin
{
    [WebService(Namespace = "http://raidtracker.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    public class AutoComplete : System.Web.Services.WebService
    {

        [WebMethod]
        public string[] GetCompletionList(string prefixText, int count)
        {
            // A count of zero is replaced by ten, so the query still returns names.
            if (count == 0)
            {
                count = 10;
            }

            List<string> items = new List<string>(count);

            using (RTlinqDataContext db = new RTlinqDataContext())
            {
                foreach (dbPlayer player in db.dbPlayers.Where(p => p.Name.StartsWith(prefixText)).Take(count))
                {
                    items.Add(player.Name);
                }
            }

            return items.ToArray();
        }

    }
}
