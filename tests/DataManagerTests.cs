/*
 * Checks DataManager's shared static state through xUnit facts. Each test starts from Initialize,
 * changes some fields or lists directly or through DataManager's own methods, and then asserts on
 * the results. The tests cover the full reset, the continue and replay resets, default character
 * slots, lookups of purchased parts and faces, stage-clear bonuses, forced memory release and hex
 * colour parsing.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// DataManager is static: its tests stay in this one class, so they never run in parallel.
public class DataManagerTests
{
    /// <summary>
    /// xUnit builds a fresh instance for every test, so Initialize runs before each one; this lets
    /// every test assume empty slot and purchase lists and zero points without cleaning up
    /// afterwards.
    /// </summary>
    public DataManagerTests()
    {
        DataManager.Initialize();
    }

    /// <summary>
    /// Builds a purchase record directly so tests can seed m_lstPurchasedPart without going through
    /// a shop; all four struct fields must be assigned before it can be returned.
    /// </summary>
    static DataManager.PurchasePart_Info Part(DataManager.CUSTOM_PARTS_KIND CustomKind, DataManager.CUSTOM_FACE_KIND FaceKind, int PartKind, int Number)
    {
        DataManager.PurchasePart_Info Info;
        Info.m_CustomPartKind = CustomKind;
        Info.m_CustomFacekind = FaceKind;
        Info.m_nPartKind = PartKind;
        Info.m_nNumber = Number;
        return Info;
    }

    [Fact]
    public void Initialize_Gives_A_Fresh_Game_State()
    {
        DataManager.Add_Basic_CustomCharacterSlot();
        // Each field is first moved off its start value, so the asserts after Initialize prove
        // that it resets each one rather than merely leaving it unchanged.
        DataManager.m_nPointTotal = 99;
        DataManager.m_CustomCharacterSlotCnt = 3;
        DataManager.m_ISPRO = true;
        DataManager.m_nGameState = DataManager.GAME_STATE.SHOP;
        DataManager.m_nBattCnt = 4;
        DataManager.m_bSoundON = false;

        DataManager.Initialize();

        Assert.False(DataManager.m_ISPRO);
        Assert.Equal(DataManager.GAME_STATE.MAIN, DataManager.m_nGameState);
        Assert.Equal(DataManager.LOCALIZE.KOREAN, DataManager.m_nLocalize);
        Assert.Equal(0UL, DataManager.m_nPointTotal);
        Assert.Equal(1, DataManager.m_CustomCharacterSlotCnt);
        Assert.Empty(DataManager.m_lstCustomCharacterSlot);
        Assert.Empty(DataManager.m_lstPurchasedPart);
        Assert.Equal(100.0f, DataManager.m_fHealth);
        Assert.Equal(0, DataManager.m_nBattCnt);
        Assert.True(DataManager.m_bMusicON);
        Assert.True(DataManager.m_bSoundON);
    }

    [Fact]
    public void Continue_Keeps_Attack_Kind_And_Play_Points_That_Replay_Resets()
    {
        DataManager.m_nAttatcKind = DataManager.ATTACK_KIND.BATT;
        DataManager.m_nPointPlay = 500;
        DataManager.m_fHealth = 10.0f;
        DataManager.m_fShame = 40.0f;

        DataManager.Initialize_Continue();

        Assert.Equal(100.0f, DataManager.m_fHealth);
        Assert.Equal(0.0f, DataManager.m_fShame);
        Assert.Equal(DataManager.ATTACK_KIND.BATT, DataManager.m_nAttatcKind);
        Assert.Equal(500UL, DataManager.m_nPointPlay);

        // Health and shame are dirtied again because Initialize_Continue has just restored them;
        // without this the replay asserts would pass even if replay reset neither.
        DataManager.m_fHealth = 10.0f;
        DataManager.m_fShame = 40.0f;
        DataManager.Initialize_Replay();

        Assert.Equal(100.0f, DataManager.m_fHealth);
        Assert.Equal(0.0f, DataManager.m_fShame);
        Assert.Equal(DataManager.ATTACK_KIND.HAND, DataManager.m_nAttatcKind);
        Assert.Equal(0UL, DataManager.m_nPointPlay);
    }

    [Fact]
    public void New_Slot_Has_Default_Parts_Name_And_A_Face_For_Each_Emotion()
    {
        DataManager.Add_Basic_CustomCharacterSlot();
        // Two slots are added so that index 1 exists; its name "Save Slot 1" shows that a default
        // name carries the slot's index.
        DataManager.Add_Basic_CustomCharacterSlot();

        DataManager.CharacterSlot_Info Slot = DataManager.m_lstCustomCharacterSlot[1];
        Assert.Equal("Save Slot 1", Slot.m_strName);
        Assert.Equal(DataManager.CUSTOM_PARTS_KIND.SOCKS, Slot.m_SocksInfo.m_CustomKind);
        Assert.Equal(3, Slot.m_SocksInfo.m_PartKind);
        Assert.Equal(4, Slot.m_SocksInfo.m_Number);
        Assert.True(Slot.m_ClothesInfo.m_Equip);
        Assert.False(Slot.m_GlassesInfo.m_Equip);
        Assert.Equal(DataManager.COLOR_KIND.PINK, Slot.m_nEyeColor);

        Assert.Equal(6, Slot.m_NormalFace.m_nEye_Num_2);
        Assert.Equal(3, Slot.m_DangerFace.m_nEye_Num_1);
        Assert.Equal(9, Slot.m_BittenFace.m_nEye_Num_1);
        Assert.Equal(9, Slot.m_HeadFace.m_nMouth_Num);
        Assert.Equal(2, Slot.m_BodyFace.m_nBrows_Num);
        Assert.Equal(2, Slot.m_BreastFace.m_nEye_Num_1);
        Assert.Equal(8, Slot.m_HipFace.m_nEye_Num_1);
        // The leg face is compared whole against Get_Default_Face, while the other emotions are
        // checked by one sample field each.
        Assert.Equal(DataManager.Get_Default_Face(DataManager.EMOTION_KIND.LEG), Slot.m_LegFace);
    }

    [Fact]
    public void Set_Name_Misa_Renames_The_First_Slot()
    {
        DataManager.Add_Basic_CustomCharacterSlot();
        DataManager.Add_Basic_CustomCharacterSlot();
        Assert.Equal("Save Slot 0", DataManager.Get_CharacterName(0));

        DataManager.Set_Name_Misa();

        Assert.Equal("Misa", DataManager.Get_CharacterName(0));
        // Slot 1 keeps its default name, so the rename touches only slot 0.
        Assert.Equal("Save Slot 1", DataManager.Get_CharacterName(1));
    }

    [Fact]
    public void Part_Is_Purchased_Only_When_Kind_Part_Kind_And_Number_Match()
    {
        // A body part is stored with face kind NONE.
        DataManager.m_lstPurchasedPart.Add(Part(DataManager.CUSTOM_PARTS_KIND.HAIR, DataManager.CUSTOM_FACE_KIND.NONE, 2, 3));

        // The three failing asserts each change exactly one of kind, part kind and number, so each
        // key is shown to matter on its own.
        Assert.True(DataManager.Req_Is_Purchased(DataManager.CUSTOM_PARTS_KIND.HAIR, 2, 3));
        Assert.False(DataManager.Req_Is_Purchased(DataManager.CUSTOM_PARTS_KIND.SHOES, 2, 3));
        Assert.False(DataManager.Req_Is_Purchased(DataManager.CUSTOM_PARTS_KIND.HAIR, 1, 3));
        Assert.False(DataManager.Req_Is_Purchased(DataManager.CUSTOM_PARTS_KIND.HAIR, 2, 4));
    }

    [Fact]
    public void Face_Is_Purchased_With_Both_Eyes_As_One_Kind()
    {
        // Face purchases are stored with parts kind NONE and part kind 0; only the face kind and
        // the number identify them.
        DataManager.m_lstPurchasedPart.Add(Part(DataManager.CUSTOM_PARTS_KIND.NONE, DataManager.CUSTOM_FACE_KIND.EYE_1, 0, 3));
        DataManager.m_lstPurchasedPart.Add(Part(DataManager.CUSTOM_PARTS_KIND.NONE, DataManager.CUSTOM_FACE_KIND.MOUTH, 0, 5));

        Assert.True(DataManager.Req_Is_Purchased(DataManager.CUSTOM_FACE_KIND.EYE_1, 3));
        // The EYE_2 query matches the EYE_1 record with the same number, so one eye purchase
        // covers both eyes, while the EYE_1 query for 5 fails because the mouth record does not
        // count for eyes.
        Assert.True(DataManager.Req_Is_Purchased(DataManager.CUSTOM_FACE_KIND.EYE_2, 3));
        Assert.False(DataManager.Req_Is_Purchased(DataManager.CUSTOM_FACE_KIND.EYE_2, 4));
        Assert.False(DataManager.Req_Is_Purchased(DataManager.CUSTOM_FACE_KIND.MOUTH, 3));
        Assert.True(DataManager.Req_Is_Purchased(DataManager.CUSTOM_FACE_KIND.MOUTH, 5));
        Assert.False(DataManager.Req_Is_Purchased(DataManager.CUSTOM_FACE_KIND.BROWS, 5));
        Assert.False(DataManager.Req_Is_Purchased(DataManager.CUSTOM_FACE_KIND.EYE_1, 5));
    }

    [Fact]
    public void Stage_Bonus_Gives_Clear_Points_Each_Time_And_Unlocks_Each_Part_Once()
    {
        // Stages 1 to 5 are cleared twice: the second pass shows that points are added again but
        // that no part is added twice.
        for (int i = 0; i < 2; i++)
        {
            for (int Stage = 1; Stage <= 5; Stage++)
            {
                DataManager.Req_Give_Stage_Bonus(Stage);
            }
        }

        // The expected total is twice the sum of the five stage bonuses, one for each clear.
        ulong Total = 2UL * (DataManager.STAGE_CLEAR_BONUS_1 + DataManager.STAGE_CLEAR_BONUS_2 + DataManager.STAGE_CLEAR_BONUS_3 + DataManager.STAGE_CLEAR_BONUS_4 + DataManager.STAGE_CLEAR_BONUS_5);
        Assert.Equal(Total, DataManager.m_nPointTotal);
        // Five parts remain after ten clears, one per stage.
        Assert.Equal(5, DataManager.m_lstPurchasedPart.Count);
        Assert.True(DataManager.Req_Is_Purchased(DataManager.CUSTOM_PARTS_KIND.CLOTHES, 1, 1));
        Assert.True(DataManager.Req_Is_Purchased(DataManager.CUSTOM_PARTS_KIND.SHOES, 1, 1));
        Assert.True(DataManager.Req_Is_Purchased(DataManager.CUSTOM_PARTS_KIND.SOCKS, 2, 2));
        Assert.True(DataManager.Req_Is_Purchased(DataManager.CUSTOM_PARTS_KIND.CLOTHES, 3, 1));
        Assert.True(DataManager.Req_Is_Purchased(DataManager.CUSTOM_PARTS_KIND.CLOTHES, 4, 8));

        // Stages outside 1 to 5, here 6 and 0, add neither points nor parts.
        DataManager.Req_Give_Stage_Bonus(6);
        DataManager.Req_Give_Stage_Bonus(0);

        Assert.Equal(Total, DataManager.m_nPointTotal);
        Assert.Equal(5, DataManager.m_lstPurchasedPart.Count);
    }

    /// <summary>
    /// NoInlining keeps the new object out of the test method's frame, where the JIT could keep it
    /// reachable until the method returns; the weak reference is then the only path to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static WeakReference Make_Unreferenced_Object()
    {
        return new WeakReference(new object());
    }

    [Fact]
    public void Clear_Memory_Collects_What_Nothing_Holds()
    {
        WeakReference Weak = Make_Unreferenced_Object();

        DataManager.Clear_Memory();

        // This holds only if Clear_Memory runs a garbage collection that reclaims the unreferenced
        // object.
        Assert.False(Weak.IsAlive);
    }

    [Fact]
    public void HexToColor_Strips_Prefixes_And_Takes_Alpha_Only_When_Asked()
    {
        // The "#" is stripped, FF gives 1, 80 (128) gives 128/255 and 00 gives 0; with six digits,
        // alpha defaults to 1.
        Color Orange = DataManager.hexToColor("#FF8000");
        Assert.Equal(1f, Orange.r);
        Assert.Equal(128 / 255f, Orange.g);
        Assert.Equal(0f, Orange.b);
        Assert.Equal(1f, Orange.a);

        // The "0x" prefix is stripped too; with eight digits, alpha comes from the last pair,
        // 0x44.
        Color WithAlpha = DataManager.hexToColor("0x11223344");
        Assert.Equal(0x11 / 255f, WithAlpha.r);
        Assert.Equal(0x44 / 255f, WithAlpha.a);

        // With false as the second argument, the alpha pair 44 is ignored and alpha stays 1.
        Assert.Equal(1f, DataManager.hexToColor("11223344", false).a);
    }
}
