/*
 * Holds one simulated team: its actors, a rank, battle and win counts, and a ring of its five most
 * recent failed battles. Each instance takes a unique number from a static counter at
 * construction. StartFighters builds battle start entries from the actors on first read and caches
 * them, and ToTeamData packs the actors into a JSON array; both need actors to be set. Dispose
 * releases the actors and drops the cache.
 */
using System;
using System.Collections.Generic;

namespace simulate_test
{
    public class SimulateTeamInfo
    {
        /// <summary>
        /// Incremented once per construction, so uids count up from 0 within a run.
        /// </summary>
        private static int s_uid = 0;
        public SimulateTeamInfo()
        {
            uid = s_uid++;
            actors = null;
            rank = 0;
            // Enemy team id -1 remains in any entry that AddLatestFailedBattle has not yet
            // written.
            latestFailedBattles = new int[][] { new int[] { -1, 0, 0, 0 }, new int[] { -1, 0, 0, 0 }, new int[] { -1, 0, 0, 0 }, new int[] { -1, 0, 0, 0 }, new int[] { -1, 0, 0, 0 } };
            latestFailedBattleIdx = -1;
        }

        public int uid { get; private set; }
        public int rank { get; set; }
        /// <summary>
        /// Rounds rank to the nearest hundred: rank 149 gives 199/100 = 1, and rank 150 gives
        /// 200/100 = 2.
        /// </summary>
        public int rankLevel { get { return (this.rank + 50) / 100; } }
        public PlayerActor[] actors { get; set; }

        int latestFailedBattleIdx = -1; //0-EnemyTeamId, 1-Seed, 2-Result, 3-Side
        public int[][] latestFailedBattles { get; private set; }
        public int battleCount { get; set; }
        public int winCount { get; set; }

        List<LogicBattleFighterStartInfo> mStartFighters;
        public List<LogicBattleFighterStartInfo> StartFighters
        {
            // Built once, with every fighter at startLife -1 and none marked captain. Later
            // changes to actors do not rebuild it.
            get
            {
                if (mStartFighters == null)
                {
                    mStartFighters = new List<LogicBattleFighterStartInfo>();
                    for (int i = 0; i < actors.Length; ++i)
                    {
                        var startInfo = new LogicBattleFighterStartInfo(actors[i]);
                        startInfo.startLife = -1;
                        startInfo.isCaptain = false;
                        mStartFighters.Add(startInfo);
                    }
                }
                return mStartFighters;
            }
        }

        public void AddLatestFailedBattle(int enemyTeamId, int seed, int resultcode, int side)
        {
            // The index advances before writing, so the first call fills slot 0 and the sixth call
            // overwrites slot 0 again.
            latestFailedBattleIdx = (latestFailedBattleIdx + 1) % latestFailedBattles.Length;
            latestFailedBattles[latestFailedBattleIdx][0] = enemyTeamId;
            latestFailedBattles[latestFailedBattleIdx][1] = seed;
            latestFailedBattles[latestFailedBattleIdx][2] = resultcode;
            latestFailedBattles[latestFailedBattleIdx][3] = side;
        }

        /// <summary>
        /// An array of five elements: the actors' JSON, the first actor's ship data, two zeros, and
        /// the first actor's book attributes.
        /// </summary>
        public JSONObject ToTeamData()
        {
            JSONObject json = new JSONObject(JSONObject.Type.ARRAY);
            JSONObject actorsJson = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < actors.Length; ++i)
            {
                actorsJson.Add(actors[i].ToJson());
            }
            json.Add(actorsJson);
            json.Add(actors[0].ShipDataToJson());
            json.Add(0);
            json.Add(0);
            json.Add(actors[0].BookAttrToJson());
            return json;
        }
        public void Dispose()
        {
            for (int i = 0; i < actors.Length; ++i)
            {
                actors[i].Dispose();
            }
            actors = null;
            latestFailedBattles = null;
            if (mStartFighters != null)
            {
                mStartFighters.Clear();
            }
            mStartFighters = null;
        }
    }
}
