/*
 * Parses one level from a JSON document with SimpleJSON and stores its parts in static fields of
 * Contance, which the rest of the game reads. The small structs and classes are plain records for
 * those parts: boss scripts, spawn tables, forced spawn entries, board cells, goals, conveyor
 * belts, color cells, popsicles, spawners and portals. ReadDataJson resets Contance, reads the
 * level's settings and top-level arrays, then walks numbered layer dictionaries whose keys are
 * "col_row" strings that ReadString turns into an Index.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
/// <summary>
/// One boss script entry; each field mirrors a key of an element of the level's bossScripts array.
/// </summary>
public struct P_BossScripts{
    public int quantity_B;
    public int data_B;
    public string object_type_B;
    public int delay_B;
    public string type_B;
    public int spawn_time_B;
    public string color_B;
    public P_BossScripts(int quantity, int data, string object_type, int delay, string type, int spawn_time, string color){
        this.quantity_B = quantity;
        this.data_B = data;
        this.object_type_B = object_type;
        this.delay_B = delay;
        this.type_B = type;
        this.spawn_time_B = spawn_time;
        this.color_B = color;
    }
}
/// <summary>
/// A color name paired with its weight, taken from one key and number of a "colors" object.
/// </summary>
public struct P_Color{
    public string color;
    public float value;
    public P_Color(string color, float value)
    {
        this.color = color;
        this.value = value;
    }
}
/// <summary>
/// One forced spawn entry: the object type and, as its value, the string from the entry's "color"
/// key.
/// </summary>
public class P_ForcedSpawnQueue{
    string type_ForcedSpawnQueue;
    public P_ForcedSpawnQueue()
    {

    }

    public string Type_ForcedSpawnQueue
    {
        get
        {
            return type_ForcedSpawnQueue;
        }

        set
        {
            type_ForcedSpawnQueue = value;
        }
    }

    public string Value_ForcedSpawnQueue
    {
        get
        {
            return value_ForcedSpawnQueue;
        }

        set
        {
            value_ForcedSpawnQueue = value;
        }
    }

    string value_ForcedSpawnQueue;
}
/// <summary>
/// A spawner cell from layer 18; each of its three lists stays null when the spawner is named
/// "empty" or the matching JSON section has no entries.
/// </summary>
public class P_Object_18{
    public P_Object_18()
    {

    }
    public int row;
    public int column;
    public string type;
    public List<P_ForcedSpawnQueue> listForcedSpawn;
    public List<P_SpawnTable> listSpawnTable;
    public List<P_Color> listColor;
}
/// <summary>
/// A spawn chance entry: object type, the "percent" number as its value, and an optional data
/// number that stays 0 when the entry has no data key.
/// </summary>
public class P_SpawnTable{
    string type_SpawnTable;
    float value_SpawnTable;
    int data;
    public P_SpawnTable()
    {

    }

    public string Type_SpawnTable
    {
        get
        {
            return type_SpawnTable;
        }

        set
        {
            type_SpawnTable = value;
        }
    }

    public float Value_SpawnTable
    {
        get
        {
            return value_SpawnTable;
        }

        set
        {
            value_SpawnTable = value;
        }
    }

    public int Data
    {
        get
        {
            return data;
        }

        set
        {
            data = value;
        }
    }
}
/// <summary>
/// Board cell coordinates parsed from a layer key; ReadString fills col from the first part and row
/// from the second.
/// </summary>
public class Index{
    public int row;
    public int col;
}
/// <summary>
/// Generic board cell record, reused for the objects map and for layers 8, 10 and 12; modifierType
/// is only read for the objects map.
/// </summary>
public class P_Object{
    public int row_Object;
    public int col_Object;
    public string type_Object;
    public int data_Object;
    public string color_Object;
    public string modifierType_Object;
}
public class P_Goal_Object{
    public string type_Goal_Object;
    public string object_type_Goal_Object;
    public string color_Goal_Object;
    public int value_Goal_Object;
}
/// <summary>
/// A conveyor belt segment from the level's "data" array, linking a source cell to a destination
/// cell.
/// </summary>
public class P_Conveyor_Belt{
    public string type_Conveyor_Belt;
    public int to_column;
    public int from_column;
    public int to_row;
    public int from_row;
}
public class P_Conveyor{
    public int row_Conveyor;
    public int column_Conveyor;
    public string type_Conveyor;
    public string data_Conveyor;
}
/// <summary>
/// A cell of layer 19 and the color string stored for it.
/// </summary>
public class P_Color_Grid{
    public int row_Color_Grid;
    public int column_Color_Grid;
    public string color_Color_Grid;
}
public class P_Popsicle{
    public int row_Popsicle;
    public int col_Popsicle;
    public string type_Popsicle;
    public string data_Popsicle;
}
/// <summary>
/// A non-spawner cell of layer 18, with its integer data and type string.
/// </summary>
public class P_Portal{
    public int row;
    public int colum;
    public int data;
    public string type;
}
public class ReadJson{
    string jsonString;
    public ReadJson() {

    }
    /// <summary>
    /// numberlevel is a zero-based index into root.data.level. Sections that a level omits are
    /// skipped by the Count &gt; 0 checks, and missing numbers read through SimpleJSON come out as
    /// 0.
    /// </summary>
    public void ReadDataJson(string json, int numberlevel) {
        // Reset comes first so values from a previously loaded level do not leak in; lists that
        // are only assigned inside a Count > 0 block are left as ResetData set them when their
        // section is missing.
        Contance.ResetData();
        var root = JSON.Parse(json);
        var data = root["data"];
        var level = data["level"][numberlevel];
        Contance.width = level["width"].AsInt;
        Contance.height = level["height"].AsInt;
        Contance.TITLE = level["title"].Value;
        
        if (level["spawn_table"].Count>0)
        {
            Contance.LIST_SPAWNTABLE = new List<P_SpawnTable>();
            for (int i =0; i<level["spawn_table"].Count;i++)
            {
                P_SpawnTable p = new P_SpawnTable();
                
                p.Type_SpawnTable = level["spawn_table"][i]["type"].Value;
                p.Value_SpawnTable = level["spawn_table"][i]["percent"].AsFloat;
                // Data is assigned only when the entry actually has a data key; otherwise it keeps
                // its default of 0.
                foreach (string k in level["spawn_table"][i].Keys)
                {
                    if (k == "data")
                    {
                        p.Data = level["spawn_table"][i]["data"].AsInt;
                    }
                }

                Contance.LIST_SPAWNTABLE.Add(p);
            }
        }

        if (level["forced_spawn_queue"].Count > 0)
        {
            Contance.LIST_FORCEDSPAWNQUEUE = new List<P_ForcedSpawnQueue>();
            for (int i = 0; i < level["forced_spawn_queue"].Count; i++)
            {
                P_ForcedSpawnQueue p = new P_ForcedSpawnQueue();
                p.Type_ForcedSpawnQueue = level["forced_spawn_queue"][i]["type"].Value;
                // The forced queue entry's value is read from the color key, not from a key named
                // value.
                p.Value_ForcedSpawnQueue = level["forced_spawn_queue"][i]["color"].Value;
                Contance.LIST_FORCEDSPAWNQUEUE.Add(p);
            }
        }

        var bossScripts = level["bossScripts"];
        // Each iteration overwrites the single Contance.bossScripts value, so with several entries
        // only the last one remains, and with none the reset value stays.
        for (int i = 0; i < bossScripts.Count; i++)
        {
            Contance.bossScripts = new P_BossScripts(bossScripts[i]["quantity"].AsInt, bossScripts[i]["data"].AsInt, bossScripts[i]["object_type"].Value, bossScripts[i]["delay"].AsInt, bossScripts[i]["type"].Value, bossScripts[i]["spawn_time"].AsInt, bossScripts[i]["color"].Value);
        }
        var objects = level["objects"];
        Contance.LIST_OBJECT = new List<P_Object>();
        // Each key of objects names a cell such as "3_5", which ReadString splits into column 3
        // and row 5.
        foreach (string k in objects.Keys)
        {
            Index p;
            p = ReadString(k);
          
            P_Object px;
            px = new P_Object();
            px.row_Object = p.row;
            px.col_Object = p.col;
            px.type_Object = level["objects"][k]["type"].Value;
            px.data_Object = level["objects"][k]["data"].AsInt;
            px.color_Object = level["objects"][k]["color"].Value;
            px.modifierType_Object = level["objects"][k]["modifierType"].Value;
            Contance.LIST_OBJECT.Add(px);
        }

        // SCORES is written by index, so it must already hold at least as many slots as the JSON
        // scores array has entries, or the assignment throws.
        for (int i = 0; i < level["scores"].Count;i++) {
            Contance.SCORES[i] = level["scores"][i].AsInt;
        }
        if (level["colors"].Count > 0)
        {
            var colors = level["colors"];
            Contance.LIST_COLOR = new List<P_Color>();
            // Every key of colors is a color name and its number the weight; for example "red":
            // 0.25 becomes a P_Color with color "red" and value 0.25.
            foreach (string k in colors.Keys)
            {
                P_Color px;
                px = new P_Color();
                px.color = k;
                px.value = colors[k].AsFloat;
                Contance.LIST_COLOR.Add(px);
            }
        }
        // Only the value of the first element of the limit array is used.
        Contance.LIMIT = level["limit"][0]["value"].AsInt;
        Contance.LIST_GOAL_OBJECT = new List<P_Goal_Object>();
        for (int i=0; i<level["goals"].Count;i++)
        {
            var goal = level["goals"][i];
            P_Goal_Object p;
            p = new P_Goal_Object();
            // Goal fields are filled only for keys the goal contains; a goal without a color key
            // keeps color_Goal_Object null, and one without value keeps 0.
            foreach (string k in goal.Keys)
            {
                
                if (k.Equals("type"))
                {
                    p.type_Goal_Object = level["goals"][i]["type"].Value;
                }else if (k.Equals("object_type"))
                {
                    p.object_type_Goal_Object = level["goals"][i]["object_type"].Value;
                }
                else if (k.Equals("color"))
                {
                    p.color_Goal_Object = level["goals"][i]["color"].Value;
                }
                else if (k.Equals("value"))
                {
                    p.value_Goal_Object = level["goals"][i]["value"].AsInt;
                }
            }
            Contance.LIST_GOAL_OBJECT.Add(p);
        }
        Contance.bossMaxHealth = level["bossMaxHealth"].AsInt;
        // Enum.Parse is case-sensitive and throws when the mode string is missing or matches no
        // eLevelMode name, which stops the whole load at this point.
        Contance.MODE = (eLevelMode)System.Enum.Parse(typeof(eLevelMode), level["mode"].Value);
        Contance.EPISODE = level["episode"].AsInt;

        // The level's top-level "data" array holds the belt segments; this list and the layer
        // lists that follow are always replaced, and may stay empty.
        Contance.LIST_CONVEYOR_BELT = new List<P_Conveyor_Belt>();
        if (level["data"].Count > 0) {
            for (int i = 0; i < level["data"].Count; i++) {
                P_Conveyor_Belt p = new P_Conveyor_Belt();
                p.type_Conveyor_Belt = level["data"][i]["type"].Value;
                p.to_column = level["data"][i]["to_column"].AsInt;
                p.from_column = level["data"][i]["from_column"].AsInt;
                p.to_row = level["data"][i]["to_row"].AsInt;
                p.from_row = level["data"][i]["from_row"].AsInt;
                Contance.LIST_CONVEYOR_BELT.Add(p);
            }
        }

        Contance.LIST_OBJECT_CONVEYOR = new List<P_Conveyor>();
        // Layers are looked up by numeric string keys; layer 2 holds conveyor cells, whose data is
        // kept as a raw string for later interpretation.
        if (level["layers"]["2"].Count > 0) {
            var Conveyor = level["layers"]["2"];
            foreach (string k in Conveyor.Keys)
            {
                Index p;
                p = ReadString(k);
                
                P_Conveyor px;
                px = new P_Conveyor();
                px.row_Conveyor = p.row;
                px.column_Conveyor = p.col;
                px.type_Conveyor = Conveyor[k]["type"].Value;
                px.data_Conveyor = Conveyor[k]["data"].Value;
                Contance.LIST_OBJECT_CONVEYOR.Add(px);
            }
        }
        Contance.LIST_OBJECT_GRID_COLOR = new List<P_Color_Grid>();
        // Layer 19 maps cells to color strings for the color grid.
        if (level["layers"]["19"].Count > 0) {
            var colorArea = level["layers"]["19"];
            foreach(string k in colorArea.Keys)
            {
                Index p;
                p = ReadString(k);
               
                P_Color_Grid px;
                px = new P_Color_Grid();
                px.row_Color_Grid = p.row;
                px.column_Color_Grid = p.col;
                px.color_Color_Grid = colorArea[k]["color"].Value;
                Contance.LIST_OBJECT_GRID_COLOR.Add(px);
            }
        }

        Contance.LIST_POPSICLE = new List<P_Popsicle>();
        // Layer 4 lists popsicle cells; their type and data are kept as strings.
        if (level["layers"]["4"].Count > 0) {
            var popsicle = level["layers"]["4"];
            foreach(string k in popsicle.Keys)
            {
                Index p;
                p = ReadString(k);
                
                P_Popsicle px;
                px = new P_Popsicle();
                px.row_Popsicle = p.row;
                px.col_Popsicle = p.col;
                px.type_Popsicle = popsicle[k]["type"].Value;
                px.data_Popsicle = popsicle[k]["data"].Value;
                Contance.LIST_POPSICLE.Add(px);
            }
            // The number of popsicle cells becomes the count to collect, which PopsicleScript
            // shows and decrements; without layer 4 it keeps the reset value.
            Contance.popsiclesToCollect = Contance.LIST_POPSICLE.Count;
        }

        Contance.LIST_OBJECT_ICE = new List<P_Object>();
        // Layer 8 cells go to LIST_OBJECT_ICE with type, integer data and color.
        if (level["layers"]["8"].Count > 0)
        {
            var indi = level["layers"]["8"];
            foreach (string k in indi.Keys)
            {
                Index p;
                p = ReadString(k);
                P_Object ts;
                ts = new P_Object();
                ts.row_Object = p.row;
                ts.col_Object = p.col;
                ts.type_Object = indi[k]["type"].Value;
                ts.data_Object = indi[k]["data"].AsInt;
                ts.color_Object = indi[k]["color"].Value;
                Contance.LIST_OBJECT_ICE.Add(ts);
            }
        }

        Contance.LIST_OBJECT_CRACKER = new List<P_Object>();
        // Layer 10 cells go to LIST_OBJECT_CRACKER and also add up into CRACK.
        if (level["layers"]["10"].Count > 0)
        {
            var indi = level["layers"]["10"];
            foreach (string k in indi.Keys)
            {
                Index p;
                p = ReadString(k);
                P_Object ts;
                ts = new P_Object();
                ts.row_Object = p.row;
                ts.col_Object = p.col;
                ts.type_Object = indi[k]["type"].Value;
                ts.data_Object = indi[k]["data"].AsInt;
                ts.color_Object = indi[k]["color"].Value;

                Contance.LIST_OBJECT_CRACKER.Add(ts);
                // CRACK accumulates the data of all layer-10 cells; for example two cells with
                // data 2 and 3 add 5 to whatever value the reset left.
                Contance.CRACK += ts.data_Object;
            }
        }

        Contance.LIST_OBJECT_HONEY = new List<P_Object>();
        // Layer 12 cells go to LIST_OBJECT_HONEY with the same fields as ice and crackers.
        if (level["layers"]["12"].Count > 0)
        {
            var indi = level["layers"]["12"];
            foreach (string k in indi.Keys)
            {
                Index p;
                p = ReadString(k);
                P_Object ts;
                ts = new P_Object();
                ts.row_Object = p.row;
                ts.col_Object = p.col;
                ts.type_Object = indi[k]["type"].Value;
                ts.data_Object = indi[k]["data"].AsInt;
                ts.color_Object = indi[k]["color"].Value;
                Contance.LIST_OBJECT_HONEY.Add(ts);
            }
        }
        // Layer 16 keeps only cell coordinates, with no type or data.
        if (level["layers"]["16"].Count > 0) {
            var indi = level["layers"]["16"];
            Contance.LIST_INDEX_BLOCKER = new List<Index>();
            foreach (string k in indi.Keys)
            {
                Index p;
                p = ReadString(k);
                Contance.LIST_INDEX_BLOCKER.Add(p);
                
            }
        }

        // Layer 18 cells are split by type: "spawner" cells become P_Object_18 records, and every
        // other type becomes a portal entry.
        if (level["layers"]["18"].Count>0)
        {
            var indi = level["layers"]["18"];
            
            Contance.LIST_OBJECT_18 = new List<P_Object_18>();
            Contance.LIST_PORTAL_INFO_18 = new List<P_Portal>();
            foreach (string k in indi.Keys)
            {
                Index p;
                p = ReadString(k);
                if (indi[k]["type"].Value.Equals("spawner")){
                    P_Object_18 ts;
                    ts = new P_Object_18();
                    ts.type = indi[k]["type"].Value;
                    ts.row = p.row;
                    ts.column = p.col;
                    // A spawner whose data name is "empty" is stored with its type and position
                    // only, leaving all of its lists null.
                    if (indi[k]["data"]["name"].Value.Equals("empty")){

                    }
                    else{
                        if (indi[k]["data"]["forced_spawn_queue"].Count>0)
                        {
                            ts.listForcedSpawn = new List<P_ForcedSpawnQueue>();
                            for(int i=0;i<indi[k]["data"]["forced_spawn_queue"].Count;i++){
                                P_ForcedSpawnQueue tp;
                                tp = new P_ForcedSpawnQueue();
                                tp.Type_ForcedSpawnQueue= indi[k]["data"]["forced_spawn_queue"][i]["type"].Value;
                                tp.Value_ForcedSpawnQueue= indi[k]["data"]["forced_spawn_queue"][i]["color"].Value;
                                ts.listForcedSpawn.Add(tp);
                            }
                        }

                        if (indi[k]["data"]["spawn_table"].Count > 0)
                        {
                            ts.listSpawnTable = new List<P_SpawnTable>();
                            for (int i = 0; i < indi[k]["data"]["spawn_table"].Count; i++)
                            {
                                P_SpawnTable tp;
                                tp = new P_SpawnTable();
                                tp.Type_SpawnTable = indi[k]["data"]["spawn_table"][i]["type"].Value;
                                tp.Value_SpawnTable = indi[k]["data"]["spawn_table"][i]["percent"].AsFloat;
                                // As in the level's spawn table, the data number is read only when
                                // the entry has a data key.
                                foreach (string s in indi[k]["data"]["spawn_table"][i].Keys)
                                {
                                    if (s == "data")
                                    {
                                        tp.Data = indi[k]["data"]["spawn_table"][i]["data"].AsInt;
                                    }
                                }
                                ts.listSpawnTable.Add(tp);
                            }
                        }

                        if (indi[k]["data"]["colors"].Count > 0)
                        {
                            var colorsP = indi[k]["data"]["colors"];
                            ts.listColor = new List<P_Color>();
                            // Spawner colors follow the level colors format: the key is the color
                            // name and its number the weight.
                            foreach (string s in colorsP.Keys)
                            {
                                P_Color tp;
                                tp = new P_Color();
                                tp.color = s;
                                tp.value = colorsP[s].AsFloat;
                                ts.listColor.Add(tp);
                            }
                        }



                    }
                    Contance.LIST_OBJECT_18.Add(ts);
                }
                else
                {
                    P_Portal ts;
                    ts = new P_Portal();
                    ts.row = p.row;
                    ts.colum = p.col;
                    // Portal-like cells store data as an integer, unlike spawners, whose data is a
                    // nested object.
                    ts.data = indi[k]["data"].AsInt;
                    ts.type = indi[k]["type"].Value;
                    Contance.LIST_PORTAL_INFO_18.Add(ts);
                }
            }
          
         }
    }
    /// <summary>
    /// Splits a key such as "4_7" into col 4 and row 7. The loop runs at most once and only guards
    /// against null, which returns an Index of 0, 0. A key without an underscore, or with parts
    /// that are not numbers, throws instead of returning.
    /// </summary>
    Index ReadString(string s) {
        Index index;
        index = new Index();
        while (s!=null)
        {
            string[] words = s.Split('_');
            index.col = System.Convert.ToInt32(words[0]);
            index.row = System.Convert.ToInt32(words[1]);
            break;
        }
        return index;
    } 
}
