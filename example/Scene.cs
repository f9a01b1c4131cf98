/*
 * Builds the objects that the game's scene would hold and sets the public fields that the scripts
 * use, as Unity does when it loads the scene: no script runs until every object is made. UI fields
 * that only need an object of their type are filled by Fill; array sizes, the references that
 * matter and the objects that start hidden are set here by hand. The art is blank sprites.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the objects and scripts that Session reaches after loading: main carries SaveLoad and
/// WindowManager, game carries RandomMapTest, and player is the field's walker; Build sets every
/// field.
/// </summary>
public sealed class Scene {
	public GameObject main, game, player;
	public SaveLoad sl;
	public WindowManager manager;
	public RandomMapTest rmt;
	/// <summary>What the scene hooks to each scroll view's value change.</summary>
	public readonly Dictionary<ScrollRect, Action> scrolled = new Dictionary<ScrollRect, Action>();

	/// <summary>
	/// Build is handed to Engine.Load rather than called here, so the returned scene's fields are
	/// set only by Build.
	/// </summary>
	public static Scene Load() {
		var scene = new Scene();
		Engine.Load(scene.Build);
		return scene;
	}

	void Build() {
		main = Make("Main");
		main.tag = "Main";
		sl = main.AddComponent<SaveLoad>();
		manager = main.AddComponent<WindowManager>();
		// The hero order Knight, Archress, Jester, Necromancer is the order sl.playerClass
		// indexes. BattleWindow uses it for its skills array and its rows of skill costs.
		Actor ka = Hero("Knight"), aa = Hero("Archress"), ja = Hero("Jester"), na = Hero("Necromancer");
		var qa = ScriptableObject.CreateInstance<Actor>();
		qa.name = "Quests";
		// 25 quest flags, one for each of the 25 quest buttons made further down.
		qa.questArray = new bool[25];
		sl.main = main;
		sl.heroActors = new[] { ka, aa, ja, na };
		sl.ka = ka;
		sl.aa = aa;
		sl.ja = ja;
		sl.na = na;
		sl.qa = qa;

		game = Make("Game");
		rmt = game.AddComponent<RandomMapTest>();
		var prefabs = Make("Prefabs");
		// Templates made under this object, such as the slash, stay inactive because their parent
		// is.
		prefabs.SetActive(false);

		var splash = Window<SplashWindow>(next: Windows.Start);
		// Window hides every window it makes, so the splash is the only one open when scripts
		// start.
		splash.gameObject.SetActive(true);
		splash.title = Make("Title", splash);
		splash.anim = splash.title.AddComponent<Animator>();
		var fireworks = Make("Fireworks", splash);
		fireworks.AddComponent<Animator>();
		fireworks.AddComponent<FireWorks>();

		var start = Window<StartWindow>(next: Windows.NewGame, another: Windows.Credits, fourth: Windows.Instructions,
			fifth: Windows.Continue, previous: Windows.Quest);
		start.main = main;
		start.questActor = qa;
		// Fill needs a size for every array field, or that array is made empty.
		Fill(start, ("currentClass", 4));
		var clouds = Make("Clouds", start, new Vector3(-150, 250, 0));
		clouds.AddComponent<Image>();
		clouds.AddComponent<CloudScroll>();
		Make("Arrow", start, new Vector3(300, 100, 0)).AddComponent<Shooting>();

		var newGame = Window<NewGameWindow>(next: Windows.Castle);
		newGame.main = main;
		newGame.slashPF = Make("Slash", prefabs);
		newGame.slashPF.AddComponent<Animator>();
		newGame.slashPF.AddComponent<AnimComplete>();
		Fill(newGame, ("slashes", 3));
		// knight, door and textBorder exist only once Fill has run, so these lines must come after
		// it.
		newGame.knight.AddComponent<Animator>();
		newGame.knight.transform.localPosition = new Vector3(0, 16, 0);
		newGame.knight.SetActive(false);
		newGame.door.transform.localPosition = new Vector3(0, 30, 0);
		newGame.textBorder.SetActive(false);
		var intro = Make("HeroChoice", newGame).AddComponent<IntroCutScene>();
		intro.gameObject.AddComponent<CharacterSelection>();
		intro.main = main;
		Fill(intro, ("weaponImages", 4), ("characterSelection", 4));
		foreach (var button in intro.characterSelection) { button.gameObject.AddComponent<Animator>(); }

		var continueWindow = Window<ContinueWindow>(next: Windows.Castle, previous: Windows.Start);
		continueWindow.main = main;
		Fill(continueWindow, ("characterSelection", 4));
		foreach (var button in continueWindow.characterSelection) {
			button.gameObject.AddComponent<Animator>();
			button.gameObject.SetActive(false);
		}

		var credits = Window<CreditsWindow>(previous: Windows.Start);

		var instructions = Window<InstructionsWindow>(previous: Windows.Start);
		instructions.main = main;
		instructions.questActor = qa;
		Fill(instructions);
		instructions.resetButton.SetActive(false);

		var castle = Window<CastleWindow>(next: Windows.Field, another: Windows.Skill, fourth: Windows.Upgrade, fifth: Windows.Campaign);
		castle.main = main;
		Fill(castle, ("isHeroActive", 4), ("heroes", 4), ("weapons", 4), ("hpBar", 4), ("mpBar", 4));
		Hide(castle.isHeroActive);

		var skill = Window<SkillWindow>(previous: Windows.Castle, another: Windows.Quest);
		skill.main = main;
		Fill(skill, ("heroInfo", 4), ("pointButtons", 4), ("statsInfo", 4), ("heroLevel", 4), ("statNames", 4),
			("attButton", 4), ("magButton", 4), ("hpButton", 4), ("currentImage", 4), ("kWeapons", 5), ("aWeapons", 5),
			("jWeapons", 5), ("nWeapons", 5), ("skillImages", 4));
		skill.particles.AddComponent<Image>();
		Hide(skill.heroPage, skill.weaponPage, skill.skillPage, skill.buyInfo, skill.weaponSkillButtons, skill.particles);
		Hide(skill.heroInfo);

		var upgrade = Window<UpgradeWindow>(previous: Windows.Castle);
		upgrade.main = main;
		upgrade.game = game;
		// Set before Fill so that Fill, which skips fields already set, keeps this button and its
		// position.
		upgrade.pullOutButton = Button("pullOutButton", upgrade.transform, new Vector3(100, 0, 0));
		upgrade.moveArrow = Make("moveArrow", upgrade, new Vector3(300, 0, 0));
		Fill(upgrade, ("upgrades", 5), ("upImages", 5), ("Decorations", 4), ("MageTower", 4), ("Blacksmith", 4),
			("Tavern", 4), ("ScoutTower", 4), ("Gold", 5), ("Level", 5));
		upgrade.upgradeWindow.SetActive(false);
		// Images are added after Fill, because Fill gives a GameObject array only bare objects.
		foreach (var building in upgrade.upImages) { building.AddComponent<Image>(); }
		Hide(upgrade.upImages);

		var quest = Window<QuestWindow>(previous: Windows.Skill);
		quest.main = main;
		quest.questActor = qa;
		Fill(quest, ("questButtons", 25));
		foreach (var button in quest.questButtons) { Make("done", button); }
		Hide(quest.infoBorder, quest.claimButton.gameObject);

		var campaign = Window<CampaignWindow>(previous: Windows.Castle);
		campaign.main = main;
		campaign.game = game;
		campaign.monsterActor = Stages();
		// Both arrays take their size from the 46 stages, one button and one image per stage.
		Fill(campaign, ("campaignButtons", campaign.monsterActor.Length), ("monsterImage", campaign.monsterActor.Length));
		// Session.Scroll calls ScrollStop after it sets this view's position, standing in for the
		// scroll view's value-change event.
		scrolled[campaign.sr] = campaign.ScrollStop;

		// The field has no window script of its own, so a plain GenericWindow is used and named by
		// hand.
		var field = Window<GenericWindow>("FieldWindow");
		player = Make("Player", field);
		player.tag = "Player";
		player.AddComponent<Animator>();
		player.AddComponent<MapMovementController>();
		player.AddComponent<Player>();
		Make("Pad", field).AddComponent<MoveInput>();

		var battle = Window<BattleWindow>(next: Windows.Campaign, previous: Windows.Field, another: Windows.Castle);
		battle.gameObject.tag = "BattleWindow";
		battle.main = main;
		battle.game = game;
		battle.campaign = campaign;
		// One skill per hero, in the same order as sl.heroActors.
		battle.skills = new GenericBattleAction[] {
			ScriptableObject.CreateInstance<DefendBA>(), ScriptableObject.CreateInstance<VolleyBA>(),
			ScriptableObject.CreateInstance<PoisonBA>(), ScriptableObject.CreateInstance<FearBA>()
		};
		var background = Make("Background", battle);
		background.AddComponent<Image>();
		var backgrounds = background.AddComponent<BattleBackGround>();
		backgrounds.main = main;
		Fill(backgrounds, ("backgrounds", 4));
		// FieldBattle puts the sprite of the monster it picks on this image in the battle window.
		rmt.monsterImage = Make("Monster", battle).AddComponent<Image>();
		battle.stats = Make("Stats", battle).AddComponent<StatsWindow>();
		battle.stats.target = ka;
		Fill(battle.stats);
		var heroSwitch = Make("HeroSwitch", battle).AddComponent<HeroSwitch>();
		heroSwitch.main = main;
		Fill(heroSwitch, ("heroImages", 4));
		battle.shake = Make("Shake", battle).AddComponent<ShakeManager>();
		// Fill runs on the battle last, after stats and shake are set, so only its unset fields,
		// such as messageText, get new objects.
		Fill(battle);

		var display = Window<DisplayWindow>();
		Make("text", display).AddComponent<Text>();

		// Session's report lists open windows in this order.
		manager.windows = new GenericWindow[] { splash, start, newGame, continueWindow, credits, instructions, castle, skill, upgrade, quest, campaign, field, battle, display };

		var camera = Make("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographic = true;
		camera.AddComponent<MoveCamera>().target = player;
		camera.AddComponent<PixelPerfectCamera>().main = main;
		camera.AddComponent<FlipScreen>();

		rmt.main = main;
		rmt.field = field.gameObject;
		rmt.player = player;
		// Arguments are name, health, minimum and maximum attack, gold and exp. A Rat has 4 hp,
		// hits for 1 to 2 and pays 2 gold and 2 exp.
		rmt.fieldMonsters = new[] { Monster("Rat", 4, 1, 1, 2, 2), Monster("Bat", 5, 1, 2, 3, 3), Monster("Slime", 6, 1, 2, 4, 3) };
		// One sprite per field monster, at the same index, since FieldBattle uses a single random
		// index for both arrays.
		rmt.fieldMonsterImages = Array.ConvertAll(rmt.fieldMonsters, monster => new Sprite { name = monster.name });
	}

	/// <summary>
	/// The campaign's stages, 0 to 45, in the four bands of the battle backgrounds: monsters grow
	/// stronger stage by stage, and the stages 10, 22, 33 and 44 hold bosses.
	/// </summary>
	static Actor[] Stages() {
		string[] names = { "Wolf", "Scorpion", "Yeti", "Castle Guard" };
		var bosses = new Dictionary<int, string> {
			{ 10, "Forest Champion" }, { 22, "Scarecrow" }, { 33, "Castle Warrior" }, { 44, "Castle Keeper" }
		};
		// 46 stages. BattleWindow stops unlocking at campaignButtons.Length - 1, which is 45.
		var stages = new Actor[46];
		for (int i = 0; i < stages.Length; i++) {
			// Stages 0 to 10 fall in band 0, 11 to 21 in band 1, 22 to 32 in band 2 and 33 to 45
			// in band 3. Only the monster name depends on the band.
			int band = i <= 10 ? 0 : i <= 21 ? 1 : i <= 32 ? 2 : 3;
			bool boss = bosses.ContainsKey(i);
			// Stats grow with i, and i / 3 and i / 2 truncate. Stage 0 is a Wolf with 6 hp, attack
			// 1 to 2, 5 gold and 4 exp. Boss stage 10 doubles health to (6 + 30) * 2 = 72, adds 2
			// to attack for 1 + 3 + 2 = 6 to 2 + 5 + 2 = 9, and triples gold to 75 and exp to 72.
			stages[i] = Monster(boss ? bosses[i] : names[band], (6 + 3 * i) * (boss ? 2 : 1), 1 + i / 3 + (boss ? 2 : 0),
				2 + i / 2 + (boss ? 2 : 0), (5 + 2 * i) * (boss ? 3 : 1), (4 + 2 * i) * (boss ? 3 : 1));
			stages[i].isBoss = boss;
		}
		return stages;
	}

	static Actor Monster(string name, int health, int minAttack, int maxAttack, int gold, int exp) {
		var monster = ScriptableObject.CreateInstance<Actor>();
		monster.name = name;
		// A monster starts at full health.
		monster.health = monster.maxHealth = health;
		// x is the lowest and y the highest damage. BattleWindow adds 1 to y when it rolls, so
		// both ends can be hit.
		monster.attackRange = new Vector2(minAttack, maxAttack);
		monster.gold = gold;
		monster.exp = exp;
		return monster;
	}

	static Actor Hero(string name) {
		var hero = ScriptableObject.CreateInstance<Actor>();
		hero.name = name;
		// Apart from the name, this flag is the only stat set here.
		hero.isHero = true;
		return hero;
	}

	/// <summary>A window's object, hidden until the WindowManager opens it, and its navigation.</summary>
	T Window<T>(string name = null, Windows next = default, Windows previous = default, Windows another = default,
		Windows fourth = default, Windows fifth = default) where T : GenericWindow {
		// The object is named after the window type unless a name is given, as for the field.
		var window = Make(name ?? typeof(T).Name).AddComponent<T>();
		window.gameObject.SetActive(false);
		// A navigation left out keeps default(Windows).
		window.nextWindow = next;
		window.previousWindow = previous;
		window.anotherWindow = another;
		window.fourthWindow = fourth;
		window.fifthWindow = fifth;
		return window;
	}

	static GameObject Make(string name, UnityEngine.Object parent = null, Vector3 position = default) {
		var o = new GameObject(name);
		// The parent may be a GameObject or a Component. Any other Object type fails the cast.
		if (parent != null) { o.transform.parent = parent is GameObject g ? g.transform : ((Component)parent).transform; }
		// Set after parenting, so the position is relative to the parent.
		o.transform.localPosition = position;
		return o;
	}

	static void Hide(params GameObject[] objects) {
		foreach (var o in objects) { o.SetActive(false); }
	}

	static Button Button(string name, Transform parent, Vector3 position = default) {
		var button = Make(name, parent, position);
		button.AddComponent<Image>();
		Make("label", button.transform).AddComponent<Text>();
		// The image and its label child come first, then the Button component on the same object.
		return button.AddComponent<Button>();
	}

	/// <summary>
	/// Gives each unset public field of c that only needs an object of its type (a GameObject, a
	/// sprite or a UI component) a new child of c named after it; arrays get the sizes given.
	/// </summary>
	static void Fill(Component c, params (string field, int size)[] sizes) {
		// Only public instance fields are looked at. Private or static ones are never filled.
		foreach (var field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			// Fields set before Fill are kept. Value types such as ints, bools, enums and vectors
			// are never touched.
			if (field.GetValue(c) != null || field.FieldType.IsValueType) { continue; }
			if (field.FieldType.IsArray) {
				// A field with no entry matches the default tuple, so its size is 0 and it gets an
				// empty array.
				int size = Array.Find(sizes, s => s.field == field.Name).size;
				var array = Array.CreateInstance(field.FieldType.GetElementType(), size);
				// Elements are named after the field and index, such as heroes[0], which lets
				// Session find them by path.
				for (int i = 0; i < size; i++) { array.SetValue(Part(field.FieldType.GetElementType(), field.Name + "[" + i + "]", c), i); }
				field.SetValue(c, array);
			} else {
				field.SetValue(c, Part(field.FieldType, field.Name, c));
			}
		}
	}

	static object Part(Type type, string name, Component parent) {
		if (type == typeof(Sprite)) { return new Sprite { name = name }; }
		if (type == typeof(GameObject)) { return Make(name, parent); }
		// A Button needs its own image and label, so it is handled before the plain component
		// case.
		if (type == typeof(Button)) { return Button(name, parent.transform); }
		if (type == typeof(Text) || type == typeof(Image) || type == typeof(ScrollRect)) {
			// The type is known only at run time, so AddComponent<T> is closed over it through
			// reflection.
			var add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
			return add.Invoke(Make(name, parent), null);
		}
		// Any other type, such as a string or an Actor, gives null, and the field stays unset.
		return null;
	}
}
