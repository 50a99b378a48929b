// The menu scenes: the clash bracket, opponent select (versus) and the player's stats panel. They share
// one layout: camera, header, the player's fighter model, the PrefabsContainer and the menu prefabs
// registered under the paths the scripts load. Screens the scripts only open are blank placeholders.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    /// <summary>The clash bracket, opened as the versus menu's Back opens it.</summary>
    static void BuildClash(string[] args)
    {
        // MenuBase builds the shared layout and returns the container, whose clashModeMenu field
        // holds the bracket made by ClashMenu and flagged as an asset by MenuAsset. Instantiate
        // copies that tree into the scene through Engine.Clone, and the asset itself stays out of
        // the scene.
        Object.Instantiate(MenuBase().clashModeMenu);
    }

    /// <summary>Opponent select: a quick match, or `map LEVEL` as the map screen leaves it.</summary>
    static void BuildVersus(string[] args)
    {
        // QUICK_MATCH is the default. Only args with at least two words and "map" first switch to
        // MAP_MATCH: {"map", "4"} gives MAP_MATCH with MapLevelNo 4. A second word that is not a
        // number makes int.Parse throw before any object is built.
        GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;
        if (args.Length >= 2 && args[0] == "map")
        {
            GameConstants.mode = GameConstants.GameMode.MAP_MATCH;
            GameConstants.MapLevelNo = int.Parse(args[1]);
        }
        else if (ControllerScript.team2 == 0)
        {
            // The pair the main menu gives a quick match when none is stored yet.
            ControllerScript.team2 = 1;
            ControllerScript.secTeam2 = 2;
        }
        // The returned container is not needed here. MenuBase must still run before the Load
        // below, because it registers SubMenus/VersusMenu3d through Prefab. Without it, Load
        // returns null and Instantiate throws an ArgumentException.
        MenuBase();
        Object.Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
    }

    /// <summary>
    /// The stats panel with the fighter model. `MAP` opens it as on the map; `EDIT_MENU NUMBER`
    /// (e.g. GLOVE_MENU 3) as the edit screen leaves it after customising that item.
    /// </summary>
    static void BuildPlayer(string[] args)
    {
        // With no args the state stays CUSTOMIZE_MENU. "MAP" as the first word wins even if more
        // words follow. Any other first word with a second word after it is parsed as a
        // customPlayerMenuState name: {"GLOVE_MENU", "3"} gives PLAYER_POSTCUSTOM_MENU,
        // customMenuState GLOVE_MENU and gloveNo 3. A single word other than MAP leaves
        // CUSTOMIZE_MENU, and a name that is not in the enum makes Enum.Parse throw.
        MenuManager.state = MenuManager.MenuState.CUSTOMIZE_MENU;
        if (args.Length >= 1 && args[0] == "MAP")
        {
            MenuManager.state = MenuManager.MenuState.MAP;
        }
        else if (args.Length >= 2)
        {
            MenuManager.state = MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU;
            editPlayerMenuListener.customMenuState = Enum.Parse<editPlayerMenuListener.customPlayerMenuState>(args[0]);
            int number = int.Parse(args[1]);
            // The switch has no default, so a parsed state with no case below is still stored in
            // customMenuState but changes no item number.
            switch (editPlayerMenuListener.customMenuState)
            {
                case editPlayerMenuListener.customPlayerMenuState.BEARD_MENU: SetupMyPlayerScript.beardNo = number; break;
                case editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU: SetupMyPlayerScript.moustacheNo = SetupMyPlayerScript.shirtNo = number; break;
                case editPlayerMenuListener.customPlayerMenuState.HAIR_MENU: SetupMyPlayerScript.hairNo = number; break;
                case editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU: SetupMyPlayerScript.gloveNo = number; break;
                case editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU: SetupMyPlayerScript.shortNo = number; break;
                case editPlayerMenuListener.customPlayerMenuState.SHOES_MENU: SetupMyPlayerScript.shoesNo = number; break;
                case editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU: SetupMyPlayerScript.tattooNo = number; break;
                case editPlayerMenuListener.customPlayerMenuState.SKIN_MENU: SetupMyPlayerScript.skinNo = number; break;
            }
        }
        MenuBase();
        // PlayerMenu returns a prefab already flagged as an asset. Instantiate puts a copy in the
        // scene, and the copy is woken only if Engine.Wake has already ended loading.
        Object.Instantiate(PlayerMenu());
    }

    /// <summary>The layout shared by the menu scenes; returns the PrefabsContainer (not awake yet).</summary>
    static PrefabsContainer MenuBase()
    {
        // The header listener's coin label and settings button are children of the Header object,
        // which itself sits under HeaderMenu.
        GameObject header = Obj("Header", Obj("HeaderMenu", null, "Headermenu"), "Header");
        HeaderMenuListener headerListener = header.AddComponent<HeaderMenuListener>();
        headerListener.coinsLabel = MenuLabel("Coins", header);
        headerListener.settingButton = Obj("SettingButton", header);
        FighterModel();

        // The container is a live scene object, but its prefab fields point at asset trees. Those
        // trees are left out of Engine.Objects and Find, and get no frame calls, until a script
        // instantiates one.
        PrefabsContainer container = Obj("PrefabsContainer").AddComponent<PrefabsContainer>();
        container.ParentBoxerPrefab = MenuAsset(Boxer("ParentBoxer"));
        // The controller is set on the asset, not on each copy. Engine.Clone remaps only
        // references to objects inside the copied tree, so every opponent copy shares this one
        // controller.
        container.ParentBoxerPrefab.GetComponent<Animator>().runtimeAnimatorController = Art<RuntimeAnimatorController>("BoxerController");
        container.MainMenuPrefab = Placeholder("Menus/MainMenu");
        container.clashModeMenu = MenuAsset(ClashMenu());
        container.InsufficientAmountDialogue = MenuAsset(InsufficientDialog());
        container.PlayerGymMenu = Placeholder("Menus/PlayerGymMenu");
        container.PlayerSelectionMenuPrefab = Placeholder("Menus/PlayerSelectionMenu");

        // These prefabs are reached by Resources path, not through a container field. The paths
        // must match the strings the scripts pass to Resources.Load, or Load returns null.
        Prefab("SubMenus/VersusMenu3d", VersusMenu());
        Prefab("SubMenus/AlertDialog", AlertDialog());
        Placeholder("Menus/SuddenDeathTournament");
        Placeholder("Menus/CountrySelectionMenu");
        Placeholder("Menus/wcGroupStage");
        // Opponents are numbered 1 to 20 inclusive. Each is a Boxer whose Avatar comes from Art
        // under the same name, e.g. Opponent_7.
        for (int i = 1; i <= 20; i++) Prefab("Prefabs/Opponent/Opponent_" + i, Boxer("Opponent_" + i));
        // Hit effects are numbered 0 to 7.
        for (int i = 0; i < 8; i++) Placeholder("Effects/HitEffect" + i);
        // Hair prefabs start at 1, so index 0 gets none and the count is one less than
        // hairPrice.Length: a length of 5 registers Hair_1 to Hair_4.
        for (int i = 1; i < itemsPriceMenu.hairPrice.Length; i++) Placeholder("Prefabs/Hair/Hair_" + i);
        // Texture indices run from 0 to count - 1: five glove prices register
        // Textures/Gloves/gloves_0 to gloves_4. Shirts use a fixed count of 6, giving Shirt_0 to
        // Shirt_5.
        MenuTextures("Textures/Gloves/gloves_", itemsPriceMenu.glovePrice.Length);
        MenuTextures("Textures/Shorts/Shorts_", itemsPriceMenu.shortsPrice.Length);
        MenuTextures("Textures/Shoes/Shoes_", itemsPriceMenu.shoesPrice.Length);
        MenuTextures("Textures/BodyTattoos/BodyTattoos_", itemsPriceMenu.tattoosPrice.Length);
        MenuTextures("Textures/SkinColor/Skin_", itemsPriceMenu.skinPrice.Length);
        MenuTextures("Textures/Shirt/Shirt_", 6);
        return container;
    }

    /// <summary>The player's fighter in the menus: ten models, one shown, and the head for the hair.</summary>
    static void FighterModel()
    {
        GameObject model = Obj("Player_Menu", Obj("MenuPlayer", null, "MenuPlayer"));
        SetupMyPlayerScript setup = model.AddComponent<SetupMyPlayerScript>();
        Obj("Head", model, "PlayerHead");
        // Both arrays hold ten entries in the same order. Index i holds the child Player_(i+1) and
        // the avatar of that name, so index 0 is Player_1 and index 9 is Player_10.
        setup.Players = new GameObject[10];
        setup.PlayersAvatar = new Avatar[10];
        for (int i = 0; i < 10; i++)
        {
            setup.Players[i] = Obj("Player_" + (i + 1), model);
            setup.PlayersAvatar[i] = Art<Avatar>("Player_" + (i + 1));
        }
        setup.OwnPlayerGlovesMaterial = Art<Material>("Gloves");
        setup.OwnPlayerBodyMaterial = Art<Material>("Body");
        setup.OwnPlayerTattooMaterial = Art<Material>("Tattoo");
        setup.OwnPlayerShortsMaterial = Art<Material>("Shorts");
        setup.OwnPlayerShoesMaterial = Art<Material>("Shoes");
        setup.OwnPlayerShirtMaterial = Art<Material>("Shirt");
    }

    /// <summary>The bracket: 16, 8, 4 and 2 slots and the winner, each two flag sprites, blank until drawn.</summary>
    static GameObject ClashMenu()
    {
        GameObject root = Obj("ClashModeMenu");
        ClashModeMenuListener clash = root.AddComponent<ClashModeMenuListener>();
        clash.S16 = BracketSlots("S16_", 16, root);
        clash.qualifiers = BracketSlots("Qualifier_", 8, root);
        clash.semiFinalist = BracketSlots("SemiFinalist_", 4, root);
        clash.Finalist = BracketSlots("Finalist_", 2, root);
        // With a count of 1, BracketSlots names the slot without a suffix, so this object is
        // "Winner", not "Winner0". Element 0 is the only one.
        clash.Winner = BracketSlots("Winner", 1, root)[0];
        clash.WinnerLabel = MenuLabel("WinnerLabel", root);
        clash.nextBtn = Obj("NextButton", root);
        return root;
    }

    static GameObject[] BracketSlots(string name, int count, GameObject parent)
    {
        GameObject[] slots = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // Slots get 0-based suffixes, so S16_ runs from S16_0 to S16_15. A count of 1 gives
            // the bare name, which is the Winner case.
            slots[i] = Obj(count == 1 ? name : name + i, parent);
            // Color.clear has alpha 0, so both flag sprites of every slot start invisible.
            Obj("Primary", slots[i]).AddComponent<UISprite>().color = Color.clear;
            Obj("Secondary", slots[i]).AddComponent<UISprite>().color = Color.clear;
        }
        return slots;
    }

    /// <summary>Opponent select: the two opponents slide in on the object tagged OponentTeam.</summary>
    static GameObject VersusMenu()
    {
        GameObject root = Obj("VersusMenu3d");
        // The script sits on Opponents, but its labels, sliders and buttons are siblings under
        // root. Because Instantiate copies the whole VersusMenu3d tree, Clone still points these
        // fields at the copies rather than at the asset's children.
        GameObject opponents = Obj("Opponents", root, "OponentTeam");
        opponents.AddComponent<Animator>().avatar = Art<Avatar>("MenuAvatar");
        SelectEnemyPlayerScript select = opponents.AddComponent<SelectEnemyPlayerScript>();
        select.team1Name = MenuLabel("Team1Name", root);
        select.team1Flag = Obj("Team1Flag", root).AddComponent<UISprite>();
        select.team2Name = MenuLabel("Team2Name", root);
        select.team2Flag = Obj("Team2Flag", root).AddComponent<UISprite>();
        select.RankText = MenuLabel("RankText", root);
        select.RankText.gameObject.AddComponent<UILocalize>();
        select.RankLabel = MenuLabel("RankLabel", root);
        select.staminaVal = MenuLabel("StaminaVal", root);
        select.staminaSlider = MenuSlider("Stamina", root);
        select.powerVal = MenuLabel("PowerVal", root);
        select.powerSlider = MenuSlider("Power", root);
        select.defenseVal = MenuLabel("DefenseVal", root);
        select.defenseSlider = MenuSlider("Defense", root);
        select.quicknessVal = MenuLabel("QuicknessVal", root);
        select.quicknessSlider = MenuSlider("Quickness", root);
        select.PlayerChangeButtons = Obj("PlayerChangeButtons", root);
        Obj("UpButton", select.PlayerChangeButtons);
        Obj("DownButton", select.PlayerChangeButtons);
        select.buyButtonWidget = Obj("BuyButton", root);
        select.playerPriceLabel = MenuLabel("Price", select.buyButtonWidget);
        select.nextButton = Obj("StartMatchButton", root);
        // These Art assets are not part of the tree, so every instantiated menu keeps the same
        // avatar, controller, clip and material.
        select.oppAvatar = Art<Avatar>("OpponentAvatar");
        select.rac = Art<RuntimeAnimatorController>("BoxerController");
        select.swipeSound = Art<AudioClip>("Swipe");
        select.opponentsShortsMaterial = Art<Material>("OpponentShorts");
        return root;
    }

    /// <summary>The stats panel, with the speed slider.</summary>
    static GameObject PlayerMenu()
    {
        GameObject root = Obj("PlayerMenu");
        SetupMyPlayerValues values = root.AddComponent<SetupMyPlayerValues>();
        values.playerName = MenuLabel("PlayerName", root);
        values.PlayerStaminaVal = MenuLabel("StaminaVal", root);
        values.PlayerStamina = MenuSlider("Stamina", root);
        values.PlayerDefenceVal = MenuLabel("DefenceVal", root);
        values.PlayerDefence = MenuSlider("Defence", root);
        values.PlayerStrengthVal = MenuLabel("StrengthVal", root);
        values.PlayerStrength = MenuSlider("Strength", root);
        values.percentageSliderLabel = MenuLabel("WinPercentage", root);
        values.progressSlider = MenuSlider("WinProgress", root);
        UniformColorChange uniform = Obj("UniformColor", root).AddComponent<UniformColorChange>();
        // The slider is a child of UniformColor. Its 0.5 is set on the prefab, so each
        // instantiated panel starts from the value copied with the component.
        uniform.speedSet = MenuSlider("SpeedSlider", uniform.gameObject);
        uniform.speedSet.value = 0.5f;
        uniform.playerShortColor = Obj("ShortColor", uniform.gameObject);
        // Only PlayerMenu wraps itself in MenuAsset. ClashMenu and InsufficientDialog are wrapped
        // by MenuBase, and VersusMenu and AlertDialog are handed to Prefab.
        return MenuAsset(root);
    }

    static GameObject AlertDialog()
    {
        GameObject root = Obj("AlertDialog");
        AlertDialogManager dialog = root.AddComponent<AlertDialogManager>();
        dialog.descriptionLabel = MenuLabel("Description", root);
        dialog.coinWidget = Obj("CoinWidget", root);
        dialog.closeButton = Obj("CloseButton", root);
        Obj("ConfirmButton", root);
        return root;
    }

    static GameObject InsufficientDialog()
    {
        GameObject root = Obj("InsufficientAmountDialogue");
        root.AddComponent<InsufficientAmountDialogListener>().descriptionLabel = MenuLabel("Description", root);
        Obj("OkButton", root);
        return root;
    }

    /// <summary>A fighter model with its Animator.</summary>
    static GameObject Boxer(string name)
    {
        GameObject boxer = Obj(name);
        boxer.AddComponent<Animator>().avatar = Art<Avatar>(name);
        return boxer;
    }

    /// <summary>A prefab that the scripts reach through a field, not by path.</summary>
    static GameObject MenuAsset(GameObject root)
    {
        // Only the root is flagged. IsAsset checks the flag on transform.root, so every descendant
        // counts as an asset too. Because activeInHierarchy is false for an unparented asset,
        // nothing in the tree is ever woken.
        Engine.Asset(root);
        return root;
    }

    static void MenuTextures(string path, int count)
    {
        // The Art name is whatever follows the last '/' in path, plus the index. For path
        // "Textures/Gloves/gloves_" and i = 2, the texture "gloves_2" is registered under
        // "Textures/Gloves/gloves_2". A path with no '/' gives LastIndexOf -1, so the whole path
        // is used.
        for (int i = 0; i < count; i++) Resources.Register(path + i, Art<Texture2D>(path.Substring(path.LastIndexOf('/') + 1) + i));
    }

    static UILabel MenuLabel(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<UILabel>();
    }

    static UISlider MenuSlider(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<UISlider>();
    }
}
