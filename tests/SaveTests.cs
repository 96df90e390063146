/*
 * Round-trips a hand-filled save through the save encoding. It checks that the encoded bytes
 * differ from plain protobuf bytes and that every block decodes back equal.
 */
using Dortario.PB;
using Google.Protobuf;
using Xunit;

public class SaveTests
{
    [Fact]
    public void SaveDataRoundTripsThroughTheEncodedSaveBytes()
    {
        // A new save (UserUpdateData.OnCreate) needs the running game's clock, so the blocks are
        // filled here by hand.
        var data = new UserUpdateData { UpdateTime = 5 };
        data.PlayerData.Name = "Ann";
        data.PlayerData.OwnedRoles.Add(3, new RoleData { ID = 3, Star = 2 });
        data.PlayerData.GameBackPackInfoList.Add(1, (GuardDouble)12.5);
        data.PetData.PetMap.Add(7, new Pet { Uid = 7, Quality = EquipQuality.Epic1, Level = 4 });
        data.SystemStatusData.UnlockSystems = new HashSetInt { List = { 9 } };
        data.TacticalEquipData.TacticalEquipMap.Add(2, new TacticalEquip { Id = 2, Level = 1 });
        // The id is pushed here, so Pop after decoding must return the same 11.
        data.BlueprintData.UniqueIdsPrint.Push(11);
        data.BattleData.ChallengingChapterIdAndLv = new IntIntPair(2, 6);
        data.StatueData.CanGetDiamondCount = 30;

        var bytes = ProtobufSerializer.ToByteArray(data, true);
        // The true flag gives a different byte form from the message's own ToByteArray, so the
        // save bytes are not the raw protobuf form.
        Assert.NotEqual(data.ToByteArray(), bytes);

        var back = ProtobufSerializer.ToMessage<UserUpdateData>(bytes, true);
        // Equal compares the whole messages. The checks below also read back the custom field
        // types one by one: GuardDouble, HashSetInt, the pushed ids and IntIntPair.
        Assert.Equal(data, back);
        Assert.Equal("Ann", back.PlayerData.Name);
        Assert.Equal(12.5, back.PlayerData.GameBackPackInfoList[1].Value);
        Assert.Equal(EquipQuality.Epic1, back.PetData.PetMap[7].Quality);
        Assert.True(back.SystemStatusData.UnlockSystems.Contains(9));
        Assert.Equal(11, back.BlueprintData.UniqueIdsPrint.Pop());
        Assert.Equal((2, 6), back.BattleData.ChallengingChapterIdAndLv.ToTuple());
        Assert.Equal(30, back.StatueData.CanGetDiamondCount);
    }
}
