/*
 * Holds an ID, a name and a list of function IDs, all private.
 */
using System.Collections.Generic;

    public class GuildFuncData
    {

        private int ID;
        private string Name;
        private List<int> Func = new List<int>();
    }
