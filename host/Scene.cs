/*
 * Builds the game's objects in code, drives them frame by frame and reports the screen as text for
 * the console host. Build wires everything under an inactive root, activates it and runs a first
 * frame. Wire fills the Buttons table that Run's tap looks up, and Run ends each accepted command
 * with one more frame. Changes keeps the last printed value of each widget in shown, so each call
 * prints only what differs from the call before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// What the game's scene would hold, built and wired as Unity's scene loader does: objects are
/// made inactive, their [SerializeField] fields set, then the scene is activated. It runs frames,
/// taps buttons and tells what the screen shows.
/// </summary>
public class Scene
{
	/// <summary>
	/// Every frame the host runs advances time by this step, so one second is 30 frames.
	/// </summary>
	public const float FrameTime = 1f / 30;

	public GameManager Game;
	public MainMenu_GluttonBear Lobby;
	public PlayManager Play;
	public Bear PlayBear;
	public UIViewport Viewport;
	/// <summary>
	/// Each button by its name: its object, shown or not, and what a tap calls.
	/// </summary>
	public readonly Dictionary<string, (GameObject button, Action onClick)> Buttons = new Dictionary<string, (GameObject, Action)>();
	/// <summary>
	/// Last value printed for each widget found on screen; Changes compares against it and forgets
	/// widgets that are no longer found.
	/// </summary>
	readonly Dictionary<UIWidget, string> shown = new Dictionary<UIWidget, string>();

	public static Scene Build()
	{
		PlayerLoop.Reset();
		Scene scene = new Scene();
		GameObject root = new GameObject("Scene");
		// The root stays inactive while wiring so no component wakes before its fields are set;
		// activating it wakes them with everything in place.
		root.SetActive(false);
		scene.Wire(root);
		root.SetActive(true);
		PlayerLoop.RunFrame(FrameTime);
		return scene;
	}

	void Wire(GameObject root)
	{
		GameObject camera = Child(root, "Main Camera");
		camera.tag = "MainCamera";
		// An orthographic size of half the screen height makes one world unit span one pixel
		// vertically.
		camera.AddComponent<Camera>().orthographicSize = Screen.height / 2;

		GameObject managers = Child(root, "Managers");
		Game = managers.AddComponent<GameManager>();
		managers.AddComponent<TimeManager>();
		managers.AddComponent<AdvertisementManager>();
		// Both audio sources sit on the managers object; the clip arrays are built one per enum
		// name so SoundManager can index them by its enum values.
		Set(managers.AddComponent<SoundManager>(), "BGMSource", managers.AddComponent<AudioSource>(), "FxSource", managers.AddComponent<AudioSource>(),
			"BGMClips", Clips<Sound_BGM>(), "FxClips", Clips<Sound_Fx>());

		GameObject lobby = Child(root, "Lobby");
		Game.MainManager = Lobby = lobby.AddComponent<MainMenu_GluttonBear>();
		GameObject playAt = Child(lobby, "PlayAt");
		UISprite link = Add<UISprite>(lobby, "Link");
		Set(Lobby, "lobby_Bear", MakeBear(lobby), "BestScore", Add<UILabel>(lobby, "BestScore"), "PlayAt", playAt,
			"PlayAtLabel", Add<UILabel>(playAt, "Label"), "LinkIcon", link);
		Button(Child(lobby, "Start"), Lobby.RequestGameStart);
		Button(playAt, Lobby.RequestPassGameStart);
		Button(Child(lobby, "Shop"), Lobby.RequestShopOpen);
		Button(Child(lobby, "Leaderboard"), Lobby.RequestLeaderboard);
		Button(Child(lobby, "Achievement"), Lobby.RequestAchievement);
		Button(link.gameObject, Lobby.RequestLink);

		GameObject play = Child(root, "Play");
		// Play starts inactive; Run's lane command checks this flag, so lanes are refused until a
		// game shows it.
		play.SetActive(false);
		Game.PlayMgr = Play = play.AddComponent<PlayManager>();
		FoodManager foodMgr = play.AddComponent<FoodManager>();
		Play.EffectMgr = Add<EffectManager>(play, "Effects");
		PlayBear = MakeBear(play);
		// A fixed pool for FoodManager, which treats an inactive line as free; a fresh stack from
		// 0 down to -600 every 120 takes six of them.
		FoodLine[] lines = new FoodLine[12];
		for (int i = 0; i < lines.Length; i++)
		{
			lines[i] = Add<FoodLine>(play, "Line" + i);
			lines[i].gameObject.SetActive(false);
			// Plates 1 to 5 sit at x = -248, -124, 0, 124 and 248, one per lane.
			Set(lines[i], "Plates", Enumerable.Range(0, 5).Select(lane => Add<UISprite>(lines[i].gameObject, "Plate" + (lane + 1), -248 + 124 * lane)).ToArray());
		}
		Set(Play, "FoodMgr", foodMgr);
		Set(foodMgr, "bear", PlayBear, "FoodLines", lines);

		GameObject ui = Child(root, "UI");
		UIManager uiMgr = ui.AddComponent<UIManager>();
		uiMgr.Layout = Add<UIWidget>(ui, "Layout");
		uiMgr.PopUpMgr = Add<PopUpManager>(ui, "PopUps");
		GameObject popUps = uiMgr.PopUpMgr.gameObject;

		PopUp_GameOver gameOver = Add<PopUp_GameOver>(popUps, "GameOver");
		Set(gameOver, "Score", Add<UILabel>(gameOver.gameObject, "Score"), "BestScore", Add<UILabel>(gameOver.gameObject, "BestScore"),
			"AddedCoin", Add<UILabel>(gameOver.gameObject, "AddedCoin"));
		Button(Child(gameOver.gameObject, "Retry"), gameOver.OnClickRetry);
		Button(Child(gameOver.gameObject, "Home"), gameOver.OnClickHome);

		PopUp_Shop shop = Add<PopUp_Shop>(popUps, "Shop");
		// One cell per EProductType value, since PopUp_Shop passes each cell its index as the
		// product.
		ShopCell[] cells = new ShopCell[Enum.GetValues<EProductType>().Length];
		for (int i = 0; i < cells.Length; i++)
		{
			cells[i] = Add<ShopCell>(shop.gameObject, "Cell" + i);
			GameObject cell = cells[i].gameObject;
			UISprite goldImg = Add<UISprite>(cell, "GoldImg");
			goldImg.spriteName = "Icon_Gold";
			Set(cells[i], "BearCostume", MakeBear(cell), "GoodsImg", Add<UISprite>(cell, "GoodsImg"), "GoodsString", Add<UILabel>(cell, "Name"),
				"GoldImg", goldImg, "GoldString", Add<UILabel>(cell, "Price"));
			// The whole cell is the tap target, named Cell0, Cell1 and so on.
			Button(cell, cells[i].OnClickEvent);
		}
		Set(shop, "Cells", cells, "Gold", Add<UILabel>(shop.gameObject, "Gold"));
		Button(Child(shop.gameObject, "Close"), shop.Close);

		PopUp purchaseComplete = Add<PopUp>(popUps, "PurchaseComplete");
		Button(Child(purchaseComplete.gameObject, "OK"), purchaseComplete.Close);

		PopUp_Exit exit = Add<PopUp_Exit>(popUps, "Exit");
		Button(Child(exit.gameObject, "Yes"), exit.OnClickYes);
		Button(Child(exit.gameObject, "No"), exit.Close);
		// PopUpManager indexes this array by EPopUp value, so the order has to follow that enum.
		PopUp[] windows = { gameOver, shop, purchaseComplete, exit };
		Set(uiMgr.PopUpMgr, "PopUps", windows);
		// Popups start closed; PopUp.Open activates them.
		foreach (PopUp popUp in windows) popUp.gameObject.SetActive(false);

		Viewport = Add<UIViewport>(root, "Viewport Camera");
		Viewport.gameObject.AddComponent<Camera>();
		// The viewport corners sit at the screen's top-left and bottom-right in UI units.
		Viewport.topLeft = Child(ui, "ViewportTopLeft", -Screen.width / 2, Screen.height / 2).transform;
		Viewport.bottomRight = Child(ui, "ViewportBottomRight", Screen.width / 2, -Screen.height / 2).transform;
	}

	/// <summary>
	/// A bear: its parts, food, eyes and change effect under the child that its lane tween moves.
	/// </summary>
	static Bear MakeBear(GameObject parent)
	{
		GameObject obj = Child(parent, "Bear");
		Bear bear = obj.AddComponent<Bear>();
		TweenPosition move = Add<TweenPosition>(obj, "Move");
		move.duration = 0.15f;
		GameObject body = move.gameObject;
		// One sprite per BearPart name, in the enum's order.
		UISprite[] parts = Enum.GetNames<BearPart>().Select(part => Add<UISprite>(body, part)).ToArray();

		Bear_Food food = Add<Bear_Food>(body, "Food");
		Set(food, "FoodDishImg", Add<UISprite>(food.gameObject, "Dish"), "FoodImg", Add<UISprite>(food.gameObject, "Food"),
			"FoodCount", Add<UILabel>(food.gameObject, "Count"));
		Bear_Eyes eyes = Add<Bear_Eyes>(body, "Eyes");
		Set(eyes, "EyesImg", new[] { Add<UISprite>(eyes.gameObject, "Eye_L"), Add<UISprite>(eyes.gameObject, "Eye_R") });

		Bear_Effect effect = Add<Bear_Effect>(body, "Effect");
		TweenAlpha flash = Add<UISprite>(effect.gameObject, "Flash").gameObject.AddComponent<TweenAlpha>();
		UISprite dish = Add<UISprite>(effect.gameObject, "Dish");
		TweenAlpha dishAlpha = dish.gameObject.AddComponent<TweenAlpha>();
		TweenScale dishScale = dish.gameObject.AddComponent<TweenScale>();
		// Flash and dish fade from 1 to 0 while the dish shrinks from double size to normal, all
		// over half a second.
		flash.to = dishAlpha.to = 0;
		flash.duration = dishAlpha.duration = dishScale.duration = 0.5f;
		dishScale.from = new Vector3(2, 2, 1);
		Set(effect, "BearEffect", flash, "DishEffect", dishAlpha, "DishScaleEffect", dishScale, "DishImg", dish);

		Set(bear, "Imgs", parts, "MoveTween", move, "FoodObj", food, "EyesObj", eyes, "EffectObj", effect, "AniObj", obj.AddComponent<Animation>());
		return bear;
	}

	static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, 0);
		return child;
	}

	/// <summary>
	/// Only x is offered, which the plates use for their lane positions.
	/// </summary>
	static T Add<T>(GameObject parent, string name, float x = 0) where T : Component
	{
		return Child(parent, name, x).AddComponent<T>();
	}

	static AudioClip[] Clips<E>() where E : struct, Enum
	{
		return Enum.GetNames<E>().Select(name => new AudioClip(name)).ToArray();
	}

	void Button(GameObject button, Action onClick)
	{
		// A later button of the same name replaces the earlier entry, so names must be unique for
		// each to be tappable.
		Buttons[button.name] = (button, onClick);
	}

	/// <summary>
	/// Sets fields by name, public or not, as the scene loader does: name, value, name, value...
	/// </summary>
	static void Set(object target, params object[] fields)
	{
		// Arguments come in name-value pairs, so an odd count fails on the last name's missing
		// value.
		for (int i = 0; i < fields.Length; i += 2)
		{
			FieldInfo field = null;
			// Searches up the base types because a derived type's GetField does not return private
			// fields of its base; a name found nowhere runs past object and throws.
			for (Type type = target.GetType(); null == field; type = type.BaseType)
			{
				field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			field.SetValue(target, fields[i + 1]);
		}
	}

	/// <summary>
	/// Runs one command: tap NAME, lane N, wait SEC or back.
	/// </summary>
	public void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = 1 < words.Length ? words[1] : "";
		// A blank line picks the default case, which prints the help and returns without running a
		// frame.
		switch (0 < words.Length ? words[0] : "")
		{
			case "tap":
				// activeInHierarchy needs the button and every parent active, so buttons of closed
				// popups or a hidden lobby answer as not on screen.
				if (Buttons.TryGetValue(argument, out var button) && button.button.activeInHierarchy) button.onClick();
				else Console.WriteLine("no " + argument + " on screen");
				break;
			case "lane":
				// Lane numbers are cast straight to EFoodSlot; FoodLine.Eatable subtracts one, so
				// lane 1 is the leftmost plate.
				if (int.TryParse(argument, out int lane) && 1 <= lane && lane <= 5 && Play.gameObject.activeSelf) PlayBear.MoveFoodSlot((EFoodSlot)lane);
				else Console.WriteLine("lane takes 1 to 5 while playing");
				break;
			case "wait":
				// For wait 1, 1 / (1/30) rounds to 30 frames; this loop runs 29 and the frame
				// after the switch makes 30. A wait under one frame, or an unparsable one, gets
				// only that final frame.
				for (int frames = float.TryParse(argument, out float seconds) ? (int)Math.Round(seconds / FrameTime) : 0; 1 < frames; frames--)
				{
					PlayerLoop.RunFrame(FrameTime);
				}
				break;
			case "back":
				// The Escape press is read during the frame run below; GameManager.Update opens
				// the exit popup from it only while the lobby is active.
				Input.Press(KeyCode.Escape);
				break;
			default:
				Console.WriteLine("commands: tap NAME, lane N, wait SEC, back");
				return;
		}
		PlayerLoop.RunFrame(FrameTime);
	}

	/// <summary>
	/// Each shown label's text and sprite's name that changed since the last call, with its path.
	/// </summary>
	public string Changes()
	{
		StringBuilder text = new StringBuilder();
		UIWidget[] widgets = UnityEngine.Object.FindObjectsOfType<UIWidget>();
		// FindObjectsOfType returns only active objects, so a widget that was hidden drops out
		// here and prints again when shown anew.
		foreach (UIWidget hidden in shown.Keys.Except(widgets).ToArray()) shown.Remove(hidden);
		foreach (UIWidget widget in widgets)
		{
			string value = widget is UILabel label ? label.text : widget is UISprite sprite ? sprite.spriteName : widget.width + "x" + widget.height;
			// Empty values are neither printed nor stored.
			if (string.IsNullOrEmpty(value) || (shown.TryGetValue(widget, out string last) && last == value)) continue;
			shown[widget] = value;
			string path = widget.gameObject.name;
			// Walks up the parents but stops below the topmost one, so the Scene root is left out:
			// BestScore under Lobby prints as Lobby/BestScore.
			for (Transform parent = widget.transform.parent; null != parent.parent; parent = parent.parent) path = parent.gameObject.name + "/" + path;
			text.AppendLine(path + ": " + value);
		}
		return text.ToString();
	}
}
