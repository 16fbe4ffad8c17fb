/*
 * Checks what ReadJson leaves in the Contance statics. For level 2, every section is checked when
 * the game screen starts. For a later read that lacks sections, it checks which lists stay empty
 * and how per-column spawners and portals are split. It also checks the error for an unknown mode.
 */
using System;
using System.Linq;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void GameScreenStartReadsTheLevelPlayed()
    {
        // Starting the screen reads the level itself. The asserts below flatten each parsed entry
        // into one string of its fields, in a fixed order.
        StartLevel(2);

        Assert.Equal("6x6 Popsicle Park Popsicle 1 25", $"{Contance.width}x{Contance.height} {Contance.TITLE} {Contance.MODE} {Contance.EPISODE} {Contance.LIMIT}");
        Assert.Equal("regular 90 0|bomb 10 2", string.Join("|", Contance.LIST_SPAWNTABLE.Select(p => $"{p.Type_SpawnTable} {p.Value_SpawnTable} {p.Data}")));
        Assert.Equal("regular red", Contance.LIST_FORCEDSPAWNQUEUE.Select(p => $"{p.Type_ForcedSpawnQueue} {p.Value_ForcedSpawnQueue}").Single());
        Assert.Equal("2 3 regular 1 green locked", Contance.LIST_OBJECT.Select(p => $"{p.col_Object} {p.row_Object} {p.type_Object} {p.data_Object} {p.color_Object} {p.modifierType_Object}").Single());
        Assert.Equal(new[] { 1500, 3000, 4500 }, Contance.SCORES);
        Assert.Equal("red 1|green 1|blue 1", string.Join("|", Contance.LIST_COLOR.Select(c => $"{c.color} {c.value}")));
        // The double space is the goal's empty color field.
        Assert.Equal("collect popsicle  3", Contance.LIST_GOAL_OBJECT.Select(g => $"{g.type_Goal_Object} {g.object_type_Goal_Object} {g.color_Goal_Object} {g.value_Goal_Object}").Single());
        Assert.Equal("belt 0 5 5 5", Contance.LIST_CONVEYOR_BELT.Select(b => $"{b.type_Conveyor_Belt} {b.from_column} {b.from_row} {b.to_column} {b.to_row}").Single());
        Assert.Equal("0 5 conveyor right", Contance.LIST_OBJECT_CONVEYOR.Select(c => $"{c.column_Conveyor} {c.row_Conveyor} {c.type_Conveyor} {c.data_Conveyor}").Single());
        Assert.Equal("1 1 popsicle 1|3 1 popsicle 1|4 2 popsicle 2", string.Join("|", Contance.LIST_POPSICLE.Select(p => $"{p.col_Popsicle} {p.row_Popsicle} {p.type_Popsicle} {p.data_Popsicle}")));
        Assert.Equal(3, Contance.popsiclesToCollect);
        Assert.Equal("1 1 ice 1", Contance.LIST_OBJECT_ICE.Select(o => $"{o.col_Object} {o.row_Object} {o.type_Object} {o.data_Object}").Single());
        // Cracker entries are only counted here, while CRACK is checked as a number of its own.
        Assert.Equal(2, Contance.LIST_OBJECT_CRACKER.Count);
        Assert.Equal(5, Contance.CRACK);
        Assert.Equal("5 0 blue", Contance.LIST_OBJECT_GRID_COLOR.Select(c => $"{c.column_Color_Grid} {c.row_Color_Grid} {c.color_Color_Grid}").Single());
    }

    [Fact]
    public void LevelWithoutASectionKeepsResetDataAndSplitsSpawnersFromPortals()
    {
        // The second argument picks from the file's level array starting at zero, as the one-level
        // JSON read with 0 below shows. Reading one level and then another checks that sections
        // the second level lacks end up empty rather than keeping the first level's entries.
        new ReadJson().ReadDataJson(UnityEngine.Resources.Load<UnityEngine.TextAsset>("levels").text, 1);
        new ReadJson().ReadDataJson(UnityEngine.Resources.Load<UnityEngine.TextAsset>("levels").text, 2);

        Assert.Empty(Contance.LIST_SPAWNTABLE);
        Assert.Empty(Contance.LIST_FORCEDSPAWNQUEUE);
        Assert.Empty(Contance.LIST_COLOR);
        Assert.Empty(Contance.LIST_POPSICLE);
        // Counters are reset to zero as well, not only lists.
        Assert.Equal(0, Contance.popsiclesToCollect);
        Assert.Equal(0, Contance.CRACK);
        Assert.Equal(eLevelMode.Boss, Contance.MODE);
        Assert.Equal(50, Contance.bossMaxHealth);
        // The boss scripts are a single object, flattened the same way as the list entries.
        P_BossScripts boss = Contance.bossScripts;
        Assert.Equal("2 1 jelly 3 spawn 5 red", $"{boss.quantity_B} {boss.data_B} {boss.object_type_B} {boss.delay_B} {boss.type_B} {boss.spawn_time_B} {boss.color_B}");
        Assert.Equal("0 6 honey", Contance.LIST_OBJECT_HONEY.Select(o => $"{o.col_Object} {o.row_Object} {o.type_Object}").Single());
        Assert.Equal("3 3", Contance.LIST_INDEX_BLOCKER.Select(i => $"{i.col} {i.row}").Single());

        // LIST_OBJECT_18 holds each column entry, spawner or not, while portal entries go to
        // LIST_PORTAL_INFO_18 instead.
        P_Object_18 spawner = Contance.LIST_OBJECT_18[0], empty = Contance.LIST_OBJECT_18[1];
        Assert.Equal("1 0 spawner", $"{spawner.column} {spawner.row} {spawner.type}");
        Assert.Equal("jelly 50 1", spawner.listSpawnTable.Select(p => $"{p.Type_SpawnTable} {p.Value_SpawnTable} {p.Data}").Single());
        Assert.Equal("jelly red", spawner.listForcedSpawn.Select(p => $"{p.Type_ForcedSpawnQueue} {p.Value_ForcedSpawnQueue}").Single());
        Assert.Equal("red 1", spawner.listColor.Select(c => $"{c.color} {c.value}").Single());
        Assert.Equal(2, empty.column);
        // An entry without spawn data keeps null lists, not empty ones, so code reading them must
        // check for null.
        Assert.Null(empty.listSpawnTable);
        Assert.Null(empty.listForcedSpawn);
        Assert.Null(empty.listColor);
        Assert.Equal("6 6 portal_in 1", Contance.LIST_PORTAL_INFO_18.Select(p => $"{p.colum} {p.row} {p.type} {p.data}").Single());
    }

    [Fact]
    public void ModeThatIsNotAnELevelModeThrows()
    {
        // The mode is matched against the eLevelMode names, and an unknown name fails with
        // ArgumentException rather than falling back to a default mode.
        Assert.Throws<ArgumentException>(() => new ReadJson().ReadDataJson("{\"data\":{\"level\":[{\"mode\":\"Arcade\"}]}}", 0));
    }
}
