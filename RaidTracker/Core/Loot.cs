/*
 * Plain data holder for one looted item: recipient, item name and id, cost and an offspec flag,
 * which Raid.CreateRaid turns into a loot row and adds to the player's spent total.
 */
namespace RaidTracker.Core
{
    public class Loot
    {
        private string _player;
        private string _name;
        private int _id;
        private int _cost;
        private bool _offspec;


        public Loot()
        {
            
        }

        /// <summary>
        /// Offspec stays false unless it is set afterwards.
        /// </summary>
        public Loot(string player, string name, int id, int cost)
        {
            _player = player;
            _name = name;
            _id = id;
            _cost = cost;
            
        }

        public bool offspec { get { return _offspec; } set { _offspec = value; } }
        public string name { get { return _name; } set { _name = value; } }
        public string player { get { return _player; } set { _player = value; } }
        public int id { get { return _id; } set { _id = value; } }
        public int cost { get { return _cost; } set { _cost = value; } }
    }
}
