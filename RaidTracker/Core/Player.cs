namespace RaidTracker.Core
{
    public class Player
    {
        private string _name;

        public Player()
        {

        }

        public Player(string name)
        {
            _name = name;
        }

        public string name { get { return _name; } set { _name = value; } }
    }
}
