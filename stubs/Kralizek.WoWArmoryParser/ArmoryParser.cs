// Stand-in for the Kralizek.WoWArmoryParser library, which no package registry serves.
// Only what RaidTracker's Admin/Players.aspx uses: GetCharacter, RegionEnum, CharacterClass and
// the character's CharClass. It reads the class from the region's Armory character sheet.
using System;
using System.Net;
using System.Xml;

namespace Kralizek.WoWArmoryParser
{
    public enum RegionEnum
    {
        Eu,
        Us
    }

    /// <summary>The game's class ids; 0 (not found) has no member.</summary>
    public enum CharacterClass
    {
        Warrior = 1,
        Paladin = 2,
        Hunter = 3,
        Rogue = 4,
        Priest = 5,
        DeathKnight = 6,
        Shaman = 7,
        Mage = 8,
        Warlock = 9,
        Druid = 11
    }

    public class Character
    {
        public string Name { get; set; }
        public string Realm { get; set; }

        /// <summary>The class id, 0 when the Armory doesn't know the character.</summary>
        public int CharClass { get; set; }
    }

    public static class ArmoryParser
    {
        public static Character GetCharacter(string realm, string name, RegionEnum region)
        {
            string url = "http://" + (region == RegionEnum.Eu ? "eu" : "www") + ".wowarmory.com/character-sheet.xml?r="
                + Uri.EscapeDataString(realm) + "&cn=" + Uri.EscapeDataString(name);
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            using (WebClient client = new WebClient())
                xml.LoadXml(client.DownloadString(url));

            Character character = new Character { Name = name, Realm = realm };
            XmlNode classId = xml.SelectSingleNode("/page/characterInfo/character/@classId");
            if (classId != null)
                character.CharClass = int.Parse(classId.Value);
            return character;
        }
    }
}
