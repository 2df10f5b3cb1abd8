/*
 * Gathers one raid's details, attendee names and loot in memory, and CreateRaid then writes them
 * all to the database. Note and dkp must be set, and AddPlayer and AddLoot called, before
 * CreateRaid, because it reads the fields and lists as they stand at that moment. Each attendee is
 * credited the raid's dkp as earned points and gets an attendance row. Each loot entry becomes a
 * loot row charged to its recipient's spent total.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaidTracker.Core
{
    public class Raid
    {
        // private members
        private string _name;
        private string _zone;
        private string _note;
        private DateTime _date;
        private int _dkp;

        private List<Player> players = new List<Player>();
        private List<Loot> loots = new List<Loot>(); 

        public Raid(string name, string zone, DateTime date)
        {
            _name = name;
            _zone = zone;

            _date = date;
            _note = "";
            _dkp = 0;
        }

        // accessor methods
        public string note { get { return _note; } set { _note = value; } }
        public int dkp { get { return _dkp; } set { _dkp = value; } }

        public void AddPlayer(string player)
        {
            players.Add(new Player(player));
        }

        public void AddLoot(Loot l)
        {
           loots.Add(l); 
        }

        /// <summary>
        /// Returns false without touching the database when name or zone is empty. Otherwise it
        /// saves step by step and returns true, so an exception partway leaves the earlier rows
        /// saved.
        /// </summary>
        public bool CreateRaid()
        {
            // check for valid input
            if (string.IsNullOrEmpty(_name) || string.IsNullOrEmpty(_zone))
                return false;


            // add new raid
            using (RTlinqDataContext dc = new RTlinqDataContext())
            {
                int playerID = 0;

                // add raid itself
                dbRaid raid = new dbRaid();
                raid.Name = _name;
                raid.Time = _date;
                raid.Instance = _zone;
                raid.Note = _note;

                dc.dbRaids.InsertOnSubmit(raid);
                // Submitted at once so that raid.ID is filled in before the attendance and loot
                // rows refer to it.
                dc.SubmitChanges();

                // add each player
                foreach (Player player in players)
                {
                    dbPlayer newPlayer, existingPlayer;

                    // A name seen for the first time starts with earned equal to this raid's dkp,
                    // while an existing player has it added; for example, 40 earned plus a 25-dkp
                    // raid gives 65.
                    if (dc.dbPlayers.Where(p => p.Name == player.name).Count() == 0)
                    {
                        // insert him in db with 'dkp' attribute
                        newPlayer = new dbPlayer();
                        newPlayer.Name = player.name;
                        newPlayer.Earned = _dkp;
                        dc.dbPlayers.InsertOnSubmit(newPlayer);
                    }
                    else
                    {
                        // update his dkp
                        existingPlayer = dc.dbPlayers.Where(p => p.Name == player.name).Single();
                        existingPlayer.Earned += _dkp;
                    }

                    // Submitting here gives a new player his ID before the lookup below.
                    dc.SubmitChanges();

                    // attendence
                    dbAttendance attendence = new dbAttendance();
                    playerID = dc.dbPlayers.Where(p => p.Name == player.name).Single().ID;

                    attendence.PlayerID = playerID;
                    attendence.RaidID = raid.ID;

                    dc.dbAttendances.InsertOnSubmit(attendence);
                    dc.SubmitChanges();
                }

                // now add loot
                foreach (Loot loot in loots)
                {
                    // Single throws when the recipient has no player row, so every loot recipient
                    // must already exist or be among the attendees added above.
                    dbPlayer player = dc.dbPlayers.Where(p => p.Name == loot.player).Single();

                    dbLoot l = new dbLoot();

                    l.ItemID = loot.id;
                    l.Name = loot.name;
                    l.RaidID = raid.ID;
                    l.PlayerID = player.ID;

                    l.Offspec = loot.offspec;
                    l.Cost = loot.cost;

                    dc.dbLoots.InsertOnSubmit(l);

                    player.Spent += loot.cost;

                    dc.SubmitChanges();
                }
            }

            
            return true;
        }
    }
}
