/*
 * Holds the game's tuning constants, enums and record structs, plus static fields that act as
 * shared state for every screen, with helpers that reset, read or extend that state. Initialize
 * sets the defaults and creates the slot and purchase lists, so it has to run before any helper
 * that touches those lists. Initialize_Replay and Initialize_Continue each reset a narrower part
 * of the play state. Purchases are a flat list of PurchasePart_Info records: the two
 * Req_Is_Purchased overloads scan it linearly and Req_Give_Stage_Bonus appends to it. Character
 * slots are structs in a list, so a slot must be copied out, changed and stored back.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static holder with no instance state: every field here is process-wide, so any screen that
/// writes a field changes it for all other readers until one of the Initialize methods resets it.
/// </summary>
public static class DataManager
{
    #region CONST
    public const string COPYRIGHT = "Copyright ⓒ 2017. DalriLio all rights reserved";

    /// <summary>
    /// Both values are intervals in seconds, about 1/30 s and 1/60 s (1/60 is 0.01667, rounded down
    /// here to 0.0165).
    /// </summary>
    public const float INVOKE_30FPS = 0.033f;
    public const float INVOKE_60FPS = 0.0165f;

    /// <summary>
    /// Counts of sub-kinds per part category. The default slot built by
    /// Add_Basic_CustomCharacterSlot uses part kinds inside these counts: hair 1 of 5, clothes 1 of
    /// 4, socks 3 of 3, shoes 2 of 2, and accessories 1 and 2 of 2.
    /// </summary>
    public const int ACC_KIND_CNT = 2;
    public const int CLOTHES_KIND_CNT = 4;
    public const int HAIR_KIND_CNT = 5;
    public const int SHOES_KIND_CNT = 2;
    public const int SOCKS_KIND_CNT = 3;

    //stage1 basic
    public const float BASIC_BITTEN_TIMING = 0.5f;
    public const float BASIC_SPEED = 0.005f;
    public const int BASIC_DAMAGE = 2;
    public const int BASIC_BITTEN_RATE = 30;
    public const int BASIC_HEALTH = 1;
    public const int BASIC_POINT = 1;

    //stage1 speed
    public const float SPEED_SPEED = 0.01f;
    public const int SPEED_DAMAGE = 2;
    public const int SPEED_BITTEN_RATE = 30;
    public const int SPEED_HEALTH = 1;
    public const int SPEED_POINT = 2;

    //stage2
    public const float EGO_BITTEN_TIMING = 0.5f;
    public const float EGO_SPEED = 0.005f;
    public const int EGO_DAMAGE = 5;
    public const int EGO_BITTEN_RATE = 20;
    public const int EGO_HEALTH = 5;
    public const int DUMMY_HEALTH = 1;
    public const int DUMMY_CNT = 3;
    public const int EGO_POINT = 3;

    //stage3
    public const float ROBOT_MISSILE_TIMING = 0.5f;
    public const float ROBOT_SPEED = 0.008f;
    public const int ROBOT_HEALTH = 50;
    public const float MISSILE_SPEED = 0.005f;
    public const int MISSILE_DAMAGE = 10;
    public const float MISSILE_DAMAGE_RANGE = 0.1f;
    public const int MISSILE_CNT = 2;
    public const int ROBOT_POINT = 10;

    //stage4
    public const float STUN_TIME = 5.0f;

    public const float SHIP_SPEED = 0.01f;
    public const int SHIP_HEALTH = 100;

    public const int HAVESTOR_SEND_TIMING = 5;
    public const float HAVESTOR_SPEED = 0.005f;
    public const int HAVESTOR_DAMAGE = 1;
    public const int HAVESTOR_GATHER = 1;
    public const int HAVESTOR_BITTEN_RATE = 10;
    public const float HAVESTOR_BITTEN_TIMING = 0.5f;
    public const float HAVESTOR_NODAMAGE_DIST = 1.0f;
    public const int HAVESTOR_CNT = 3;
    public const int SHIP_POINT = 20;
    //stage4 end

    public const int GIRL_HEALTH_MAX = 100;
    public const int GIRL_SHAME_MAX = 100;

    public const int ITEM_HEALTH = 50;

    #region ATTACK DAMAGE

    public const int ATTACK_HAND_DAMAGE = 1;
    public const int ATTACK_ELECTRO_DAMAGE = 2;
    public const int ATTACK_BATT_DAMAGE = 20;
    public const int ATTACK_MISSILE_DAMAGE = 55;
    public const int ATTACK_SPRAY_DAMAGE = 3;

    #endregion

    #region SHAME

    public const int SHANE_HAND = 2;
    public const int SHAME_ELECTRO = 10;
    public const int SHAME_HEAD = 1;
    public const int SHAME_BODY = 2;
    public const int SHAME_BREAST = 10;
    public const int SHAME_HIP = 15;
    public const int SHAME_LEG = 5;

    #endregion

    //el missile 
    public const float ATTACK_MISSILE_SPEED = 0.02f;

    //play score
    public const int SCORE_RATE = 11;

    #region custom mode
    //custom
    public const int CUSTOM_PLAY_POINT_LEVEL = 100;
    public const int CUSTOM_PLAY_TOTAL_MAX = 10;
    public const int CUSTOM_PLAY_TOTAL_MIN = 5;
    public const float CUSTOM_PLAY_GENERATE_TIME = 0.5f;
    //custom end
    #endregion

    #region story mode
    public const int STORY_PLAY_TOTAL = 100;
    public const int STORY_PLAY_SCREEN_MAX = 5;
    public const float STORY_PLAY_GENERATE_TIME = 0.3f;
    //rush
    public const int RUSH_PLAY_TOTAL = 50;
    public const int RUSH_PLAY_SCREEN_MAX = 10;
    public const float RUSH_PLAY_GENERATE_TIME = 0.3f;
    //story
    public const int STORY_CONTINUE_CNT = 2;
    #endregion

    //clear point
    public const int STAGE_CLEAR_BONUS_1 = 1000;
    public const int STAGE_CLEAR_BONUS_2 = 1500;
    public const int STAGE_CLEAR_BONUS_3 = 2500;
    public const int STAGE_CLEAR_BONUS_4 = 3500;
    public const int STAGE_CLEAR_BONUS_5 = 5500;


    #region shop

    public const int POINT_AD = 200;

    public const int POINT_PRO = 100000;
    public const int POINT_1000 = 50000;
    public const int POINT_5000 = 500000;

    public const int PRICE_PRO = 2;
    public const int PRICE_1000 = 1;
    public const int PRICE_5000 = 5;

    public const int PRICE_ELECTRO = 500;
    public const int PRICE_BATT = 1000;
    public const int PRICE_MISSILE = 60;
    public const int PRICE_SPRAY = 30;
    public const int PRICE_FLASH = 100;
    public const int PRICE_MEDIC = 200;

    public const int PRICE_HAIR = 4000;
    public const int PRICE_CLOTHES = 6000;
    public const int PRICE_SOCKS = 1000;
    public const int PRICE_SHOES = 2000;
    public const int PRICE_ACC = 500;
    public const int PRICE_POSE = 10000;
    public const int PRICE_BACKGROUND = 5000;

    public const int PRICE_COLOR = 2000;
    public const int PRICE_FACE = 500;

    public const int PRICE_CHARACTER_SLOT = 5000;
    #endregion
    #endregion

    #region STRUCT, ENUM
    /// <summary>
    /// Initialize always puts the game back in MAIN.
    /// </summary>
    public enum GAME_STATE
    {
        MAIN = 0,
        CUSTOM = 1,
        SHOP = 2,
        STORY = 3,
        PLAY = 4, //wave
        GAMEOVER = 5,
    }

    /// <summary>
    /// Initialize and Initialize_Replay both reset the selected kind to HAND, so HAND is the
    /// default after any reset.
    /// </summary>
    public enum ATTACK_KIND
    {
        HAND = 0,
        ELECTRO = 1,
        BATT = 2,
        MISSILE = 3,
        SPRAY = 4
    }

    //select slot, setting
    public enum CUSTOM_PARTS_KIND
    {
        NONE = 0,
        HAIR = 1,
        CLOTHES = 2,
        SOCKS = 3,
        SHOES = 4,
        ACC = 5,
        POSE = 6,
        BACKGROUND = 7,
    }

    //1 character custom info
    public struct Part_Info
    {
        public CUSTOM_PARTS_KIND m_CustomKind;
        public int m_PartKind;
        public int m_Number;
        public bool m_Equip;
    }

    //1 character slot info
    public struct CharacterSlot_Info
    {
        public Part_Info m_HairInfo;
        public Part_Info m_SocksInfo;
        public Part_Info m_ShoesInfo;
        public Part_Info m_ClothesInfo;
        public Part_Info m_GlassesInfo;
        public Part_Info m_HairPinInfo;
        public int m_nBackNum;
        public int m_nPoseNum;
        public string m_strName;
        public COLOR_KIND m_nEyeColor;
        public FaceSlot_Info m_NormalFace;
        public FaceSlot_Info m_DangerFace;
        public FaceSlot_Info m_BittenFace;
        public FaceSlot_Info m_HeadFace;
        public FaceSlot_Info m_BodyFace;
        public FaceSlot_Info m_BreastFace;
        public FaceSlot_Info m_HipFace;
        public FaceSlot_Info m_LegFace;
    }

    //slot for makong face
    //1 character face info
    public enum EMOTION_KIND
    {
        NORMAL=0,
        DANGER=1,
        BITTEN=2,
        HEAD = 3,
        BODY = 4,
        BREAST=5,
        HIP=6,
        LEG=7,
    }
    /// <summary>
    /// Five face-part numbers for one emotion. A default-constructed value has all five at zero,
    /// which is what Get_Default_Face returns for any emotion it has no case for.
    /// </summary>
    public struct FaceSlot_Info
    {
        public int m_nEye_Num_1;
        public int m_nEye_Num_2;
        public int m_nBrows_Num;
        public int m_nMouth_Num;
        public int m_nCheek_Num;
    }

    //facepart
    public enum CUSTOM_FACE_KIND
    {
        NONE = 0,
        EYE_1 = 1,
        EYE_2 = 2,
        MOUTH = 3,
        BROWS = 4,
        CHEEK = 5,
        COLOR = 6
    }

    #region SHOP
    public enum ITEM_KIND
    {
        PRO_VERSION = 0,
        POINT_50000 = 1,
        POINT_500000 = 2,
        ELEC_ITEM = 3,
        BATT_ITEM = 4,
        SPRAY_ITEM = 5,
        MISSILE_ITEM = 6,
        FLASH_ITEM = 7,
        MEDIC__ITEM = 8
    }
    public enum COLOR_KIND
    {
        PINK = 0,
        BLUE = 1,
        GREEN = 2,
        PUPPLE = 3,
        RED = 4
    }

    /// <summary>
    /// One owned item. Entries added by Req_Give_Stage_Bonus set m_CustomFacekind to NONE and fill
    /// the part fields. The face overload of Req_Is_Purchased reads only m_CustomFacekind and
    /// m_nNumber.
    /// </summary>
    public struct PurchasePart_Info
    {
        public CUSTOM_PARTS_KIND m_CustomPartKind;
        public CUSTOM_FACE_KIND m_CustomFacekind;
        public int m_nPartKind;
        public int m_nNumber;
    }
    #endregion

    #region REPLAY WINDOW

    public enum WORD_KIND
    {
        GIRL_TALK = 0,
        PLAYER_TALK = 1,
        PLAYER_THINK = 2,
        NARRATION = 3
    }

    public struct Word_Info
    {
        public WORD_KIND m_nWordKind;
        public string m_strWord;
    }

    #endregion

    public enum LOCALIZE
    {
        KOREAN = 0,
        ENGLISH = 1,
        CHINEES = 2,
        JAPNEES = 3
    }

    public enum AdsCallBack
    {
        Continue_Story = 0,
        Continue_Custom = 1,
        Reward = 2
    }
    #endregion

    #region VARIABLE

    //account
    public static List<CharacterSlot_Info> m_lstCustomCharacterSlot;
    public static List<PurchasePart_Info> m_lstPurchasedPart;

    //main widow
    public static GAME_STATE m_nGameState;
    public static int m_nStoryNum;
    public static int m_nStoryClearNum;
    /// <summary>
    /// Points are unsigned 64-bit, so the int bonuses are widened when added. A subtraction
    /// elsewhere that goes below zero would wrap around rather than go negative.
    /// </summary>
    public static ulong m_nPointTotal;
    public static ulong m_nPointPlay;
    public static ulong m_nBestScore;
    /// <summary>
    /// Initialize sets the count to 1 but leaves the slot list empty, so the count and the list
    /// length can differ until Add_Basic_CustomCharacterSlot runs.
    /// </summary>
    public static int m_CustomCharacterSlotCnt;
    public static int m_CustomCharacterSlotNum;

    //play window
    public static ATTACK_KIND m_nAttatcKind;
    public static int m_nEletroCnt;
    public static int m_nBattCnt;
    public static int m_nMissileCnt;
    public static int m_nSprayCnt;
    public static int m_nFlashCnt;
    public static int m_nMedicCnt;
    public static float m_fHealth;
    public static float m_fShame;

    //setting window
    public static bool m_bMusicON;
    public static bool m_bSoundON;
    public static bool m_ISPRO;
    public static bool m_bPAUSE;
    public static bool m_bStoryHelp;
    public static bool m_bCustomHelp;

    public static LOCALIZE m_nLocalize;
    public static AdsCallBack m_nAdsCallBack;
    #endregion

    #region FUNCTION

    /// <summary>
    /// Full reset to first-run defaults. It replaces both lists with new empty ones, which drops
    /// all slots and purchases. It does not touch m_nPointPlay, m_nStoryNum is set to 0, and no
    /// character slot is created here.
    /// </summary>
    public static void Initialize()
    {
        #region setting
        m_ISPRO = false;
        m_bPAUSE = false;
        m_bStoryHelp = false;
        m_bCustomHelp = false;
        #endregion

        m_nStoryNum = 0;
        m_nStoryClearNum = 0;
        m_nGameState = GAME_STATE.MAIN;
        m_nAttatcKind = ATTACK_KIND.HAND;

        m_nLocalize = LOCALIZE.KOREAN;
        m_nAdsCallBack = AdsCallBack.Reward;

        #region money
        m_nPointTotal = 0;
        m_nBestScore = 0;
        #endregion

        #region custom
        // The slot list starts empty, so Add_Basic_CustomCharacterSlot must run before
        // Get_CharacterName or Set_Name_Misa reads index 0; otherwise the indexer throws
        // ArgumentOutOfRangeException.
        m_CustomCharacterSlotCnt = 1;
        m_CustomCharacterSlotNum = 0;
        m_lstCustomCharacterSlot = new List<CharacterSlot_Info>();
        m_lstPurchasedPart = new List<PurchasePart_Info>();


        #endregion

        #region play item
        m_fHealth = GIRL_HEALTH_MAX;
        m_fShame = 0;
        m_nEletroCnt = 0;
        m_nBattCnt = 0;
        m_nMissileCnt = 0;
        m_nSprayCnt = 0;
        m_nFlashCnt = 0;
        m_nMedicCnt = 0;
        #endregion

        #region sound
        m_bMusicON = true;
        m_bSoundON = true;
        #endregion
    }

    /// <summary>
    /// Reset before replaying: restores full health, zero shame, the HAND attack and zero play
    /// points. Item counts, total points and story progress are left as they are.
    /// </summary>
    public static void Initialize_Replay()
    {
        m_nAttatcKind = ATTACK_KIND.HAND;
        m_fHealth = GIRL_HEALTH_MAX;
        m_fShame = 0;
        m_nPointPlay = 0;
    }

    /// <summary>
    /// Reset for a continue: it restores only health and shame, so the attack choice and the points
    /// earned in the current run carry over, unlike Initialize_Replay.
    /// </summary>
    public static void Initialize_Continue()
    {
        m_fHealth = GIRL_HEALTH_MAX;
        m_fShame = 0;
    }

    /// <summary>
    /// Builds a slot with fixed default parts, background 1, pose 1, pink eyes and the default face
    /// for each of the eight emotions, then appends it. This needs m_lstCustomCharacterSlot to be
    /// non-null.
    /// </summary>
    public static void Add_Basic_CustomCharacterSlot()
    {
        CharacterSlot_Info Slot = new CharacterSlot_Info();
        #region default custom info
        Slot.m_HairInfo.m_CustomKind = CUSTOM_PARTS_KIND.HAIR;
        Slot.m_HairInfo.m_PartKind = 1;
        Slot.m_HairInfo.m_Number = 1;
        Slot.m_HairInfo.m_Equip = true;

        Slot.m_ClothesInfo.m_CustomKind = CUSTOM_PARTS_KIND.CLOTHES;
        Slot.m_ClothesInfo.m_PartKind = 1;
        Slot.m_ClothesInfo.m_Number = 1;
        Slot.m_ClothesInfo.m_Equip = true;

        Slot.m_SocksInfo.m_CustomKind = CUSTOM_PARTS_KIND.SOCKS;
        Slot.m_SocksInfo.m_PartKind = 3;
        Slot.m_SocksInfo.m_Number = 4;
        Slot.m_SocksInfo.m_Equip = true;

        Slot.m_ShoesInfo.m_CustomKind = CUSTOM_PARTS_KIND.SHOES;
        Slot.m_ShoesInfo.m_PartKind = 2;
        Slot.m_ShoesInfo.m_Number = 1;
        Slot.m_ShoesInfo.m_Equip = true;

        Slot.m_GlassesInfo.m_CustomKind = CUSTOM_PARTS_KIND.ACC;
        Slot.m_GlassesInfo.m_PartKind = 2;
        Slot.m_GlassesInfo.m_Number = 1;
        Slot.m_GlassesInfo.m_Equip = false;

        Slot.m_HairPinInfo.m_CustomKind = CUSTOM_PARTS_KIND.ACC;
        Slot.m_HairPinInfo.m_PartKind = 1;
        Slot.m_HairPinInfo.m_Number = 1;
        Slot.m_HairPinInfo.m_Equip = false;

        Slot.m_nBackNum = 1;
        Slot.m_nPoseNum = 1;
        // The name uses the list count before the Add below, so the first slot is named "Save Slot
        // 0" and the third "Save Slot 2".
        Slot.m_strName = "Save Slot " + m_lstCustomCharacterSlot.Count.ToString();
        Slot.m_nEyeColor = COLOR_KIND.PINK;

        Slot.m_NormalFace = Get_Default_Face(EMOTION_KIND.NORMAL);
        Slot.m_DangerFace = Get_Default_Face(EMOTION_KIND.DANGER);
        Slot.m_BittenFace = Get_Default_Face(EMOTION_KIND.BITTEN);
        Slot.m_HeadFace = Get_Default_Face(EMOTION_KIND.HEAD);
        Slot.m_BodyFace = Get_Default_Face(EMOTION_KIND.BODY);
        Slot.m_BreastFace = Get_Default_Face(EMOTION_KIND.BREAST);
        Slot.m_HipFace = Get_Default_Face(EMOTION_KIND.HIP);
        Slot.m_LegFace = Get_Default_Face(EMOTION_KIND.LEG);
        #endregion
        m_lstCustomCharacterSlot.Add(Slot);
    }


    /// <summary>
    /// Linear scan that returns true on the first entry matching category, part kind and number all
    /// together. The face-kind field is not compared. An empty list returns false, and duplicate
    /// entries do not change the result.
    /// </summary>
    public static bool Req_Is_Purchased(CUSTOM_PARTS_KIND CustomKind, int PartKind, int Number)
    {
        for (int i = 0; i < m_lstPurchasedPart.Count; i++)
        {
            if (m_lstPurchasedPart[i].m_CustomPartKind == CustomKind)
            {
                if (m_lstPurchasedPart[i].m_nPartKind == PartKind)
                {
                    if (m_lstPurchasedPart[i].m_nNumber == Number)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Face lookup that compares only face kind and number. EYE_1 and EYE_2 are treated as one
    /// pool: an owned EYE_2 number 4 makes a query for EYE_1 number 4 return true, and the reverse
    /// also holds.
    /// </summary>
    public static bool Req_Is_Purchased(CUSTOM_FACE_KIND FaceKind, int Number)
    {
        for (int i = 0; i < m_lstPurchasedPart.Count; i++)
        {
            // When the stored entry is an eye, only an eye query can match it. The else branch is
            // skipped for eye entries, so a non-eye query never matches a stored eye entry even if
            // the numbers are equal.
            if (m_lstPurchasedPart[i].m_CustomFacekind == CUSTOM_FACE_KIND.EYE_1 || m_lstPurchasedPart[i].m_CustomFacekind == CUSTOM_FACE_KIND.EYE_2)
            {
                if (FaceKind == CUSTOM_FACE_KIND.EYE_1 || FaceKind == CUSTOM_FACE_KIND.EYE_2)
                {
                    if (m_lstPurchasedPart[i].m_nNumber == Number)
                    {
                        return true;
                    }
                }
            }
            else if (m_lstPurchasedPart[i].m_CustomFacekind == FaceKind)
            {
                if (m_lstPurchasedPart[i].m_nNumber == Number)
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Adds the bonus for clear number 1 to 5 and grants one fixed part if it is not already owned.
    /// Any other number falls through the switch and changes nothing. Points are added on every
    /// call, so calling this twice for the same stage pays twice, while the part is added only
    /// once.
    /// </summary>
    public static void Req_Give_Stage_Bonus(int ClearNum)
    {
        switch (ClearNum)
        {
            case 1:
                m_nPointTotal += STAGE_CLEAR_BONUS_1;
                // Checking first keeps the purchase list free of duplicates. For example, ClearNum
                // 1 adds 1000 points and adds clothes kind 1 number 1 only if that triple is
                // absent.
                if (!Req_Is_Purchased(CUSTOM_PARTS_KIND.CLOTHES, 1, 1))
                {
                    // All four fields are assigned before Add, which C# requires for an
                    // unconstructed local struct.
                    PurchasePart_Info Temp;
                    Temp.m_CustomPartKind = CUSTOM_PARTS_KIND.CLOTHES;
                    Temp.m_CustomFacekind = CUSTOM_FACE_KIND.NONE;
                    Temp.m_nPartKind = 1;
                    Temp.m_nNumber = 1;
                    m_lstPurchasedPart.Add(Temp);
                }
                break;
            case 2:
                m_nPointTotal += STAGE_CLEAR_BONUS_2;
                if (!Req_Is_Purchased(CUSTOM_PARTS_KIND.SHOES, 1, 1))
                {
                    PurchasePart_Info Temp;
                    Temp.m_CustomPartKind = CUSTOM_PARTS_KIND.SHOES;
                    Temp.m_CustomFacekind = CUSTOM_FACE_KIND.NONE;
                    Temp.m_nPartKind = 1;
                    Temp.m_nNumber = 1;
                    m_lstPurchasedPart.Add(Temp);
                }
                break;
            case 3:
                m_nPointTotal += STAGE_CLEAR_BONUS_3;
                if (!Req_Is_Purchased(CUSTOM_PARTS_KIND.SOCKS, 2,2))
                {
                    PurchasePart_Info Temp;
                    Temp.m_CustomPartKind = CUSTOM_PARTS_KIND.SOCKS;
                    Temp.m_CustomFacekind = CUSTOM_FACE_KIND.NONE;
                    Temp.m_nPartKind =  2;
                    Temp.m_nNumber = 2;
                    m_lstPurchasedPart.Add(Temp);
                }
                break;
            case 4:
                m_nPointTotal += STAGE_CLEAR_BONUS_4;
                if (!Req_Is_Purchased(CUSTOM_PARTS_KIND.CLOTHES, 3,1))
                {
                    PurchasePart_Info Temp;
                    Temp.m_CustomPartKind = CUSTOM_PARTS_KIND.CLOTHES;
                    Temp.m_CustomFacekind = CUSTOM_FACE_KIND.NONE;
                    Temp.m_nPartKind = 3;
                    Temp.m_nNumber = 1;
                    m_lstPurchasedPart.Add(Temp);
                }
                break;
            case 5:
                m_nPointTotal += STAGE_CLEAR_BONUS_5;
                if (!Req_Is_Purchased(CUSTOM_PARTS_KIND.CLOTHES, 4, 8))
                {
                    PurchasePart_Info Temp;
                    Temp.m_CustomPartKind = CUSTOM_PARTS_KIND.CLOTHES;
                    Temp.m_CustomFacekind = CUSTOM_FACE_KIND.NONE;
                    Temp.m_nPartKind = 4;
                    Temp.m_nNumber = 8;
                    m_lstPurchasedPart.Add(Temp);
                }
                break;
        }
    }

    /// <summary>
    /// Forces a managed collection first, so objects that are no longer referenced stop holding
    /// assets, and then asks Unity to unload unused assets. UnloadUnusedAssets runs asynchronously,
    /// so memory may not be freed by the time this method returns.
    /// </summary>
    public static void Clear_Memory()
    {
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Returns a fresh value every call with fixed face-part numbers per emotion. An unlisted enum
    /// value, such as one produced by a cast, returns all zeros.
    /// </summary>
    public static FaceSlot_Info Get_Default_Face(EMOTION_KIND Kind)
    {
        FaceSlot_Info Info = new FaceSlot_Info();
        switch (Kind)
        {
            case EMOTION_KIND.NORMAL:
                Info.m_nEye_Num_1 = 1;
                Info.m_nEye_Num_2 =  6;
                Info.m_nMouth_Num = 1 ;
                Info.m_nBrows_Num= 1;
                Info.m_nCheek_Num= 1 ;
                break;
            case EMOTION_KIND.DANGER:
                Info.m_nEye_Num_1 = 3 ;
                Info.m_nEye_Num_2 = 7 ;
                Info.m_nMouth_Num = 8 ;
                Info.m_nBrows_Num = 6 ;
                Info.m_nCheek_Num = 2 ;
                break;
            case EMOTION_KIND.BITTEN:
                Info.m_nEye_Num_1 = 9 ;
                Info.m_nEye_Num_2 = 9 ;
                Info.m_nMouth_Num = 5 ;
                Info.m_nBrows_Num = 3 ;
                Info.m_nCheek_Num = 2 ;
                break;
            case EMOTION_KIND.HEAD:
                Info.m_nEye_Num_1 = 5 ;
                Info.m_nEye_Num_2 = 7 ;
                Info.m_nMouth_Num = 9 ;
                Info.m_nBrows_Num = 3 ;
                Info.m_nCheek_Num = 1 ;
                break;
            case EMOTION_KIND.BODY:
                Info.m_nEye_Num_1 = 5 ;
                Info.m_nEye_Num_2 = 7 ;
                Info.m_nMouth_Num = 8 ;
                Info.m_nBrows_Num = 2 ;
                Info.m_nCheek_Num = 1 ;
                break;
            case EMOTION_KIND.BREAST:
                Info.m_nEye_Num_1 = 2 ;
                Info.m_nEye_Num_2 = 6 ;
                Info.m_nMouth_Num = 6;
                Info.m_nBrows_Num = 6;
                Info.m_nCheek_Num = 2;
                break;
            case EMOTION_KIND.HIP:
                Info.m_nEye_Num_1 = 8;
                Info.m_nEye_Num_2 = 8 ;
                Info.m_nMouth_Num = 6 ;
                Info.m_nBrows_Num = 5 ;
                Info.m_nCheek_Num = 2 ;
                break;
            case EMOTION_KIND.LEG:
                Info.m_nEye_Num_1 = 5 ;
                Info.m_nEye_Num_2 = 7 ;
                Info.m_nMouth_Num = 8 ;
                Info.m_nBrows_Num = 6 ;
                Info.m_nCheek_Num = 2 ;
                break;
        }
        return Info;
    }

    /// <summary>
    /// Returns the stored name of slot Num. An index outside 0 to Count-1 throws
    /// ArgumentOutOfRangeException, and a null list throws before Initialize.
    /// </summary>
    public static string Get_CharacterName(int Num)
    {
        return m_lstCustomCharacterSlot[Num].m_strName;
    }

    /// <summary>
    /// Renames slot 0. This needs at least one slot to exist.
    /// </summary>
    public static void Set_Name_Misa()
    {
        // The indexer returns a copy of the struct, so the name is set on the copy and the copy is
        // written back to index 0; without that write-back the rename would be lost.
        CharacterSlot_Info Temp = m_lstCustomCharacterSlot[0];
        Temp.m_strName = "Misa";
        m_lstCustomCharacterSlot[0] = Temp;
    }

    /// <summary>
    /// Parses "RRGGBB" or "RRGGBBAA" after stripping any "0x" and "#". For example "#FF8000" gives
    /// r 255, g 128, b 0 with alpha 255. Fewer than six hex characters after stripping make
    /// Substring throw, and non-hex digits make byte.Parse throw FormatException.
    /// </summary>
    public static Color hexToColor(string hex, bool bAlpha = true)
    {
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        byte a = 255;
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        // Alpha is read only when exactly eight characters remain and bAlpha is true. For example
        // "0x11223344" gives alpha 0x44 (68), while the same input with bAlpha false, or any other
        // length, keeps alpha at 255.
        if (hex.Length == (6 + 2)&& bAlpha)
        {
            a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        }

        // The Color32 is converted implicitly to Color on return, so each 0 to 255 channel becomes
        // a float from 0 to 1, for example 128 becomes about 0.502.
        return new Color32(r,g,b,a);
    }
    #endregion

}
