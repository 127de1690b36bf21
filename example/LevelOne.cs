/*
 * Builds episode one around a head that stays at (0, 1.25, 0), with its camera and
 * PlayerCollision, a torch with its light scripts and a gauge, eleven gaze targets on a ring round
 * the head (most of them inactive), and the room's other objects. Scripts are wired by direct
 * field assignments and, last, by Link, which fills PlayerCollision's still-empty GameObject
 * fields from made by name. Every object such a field names must therefore be made before that
 * call.
 */
using System;
using UnityEngine;

public static partial class Levels
{
	// Around the head, 3 units away, each a step further round, so a look at one hits only it.
	static Vector3 Ring(int step) =>
		V(3 * (float)Math.Sin(step * 0.55), 1.25f, 3 * (float)Math.Cos(step * 0.55));

	static void EpisodeOne()
	{
		// Ring positions share the head's height of 1.25 and lie 3 units out, 0.55 radians apart:
		// Ring(1) is at (1.57, 1.25, 2.56), and Ring(11), at 6.05 radians, stays short of a full
		// turn, so no two targets share a bearing.
		GameObject head = Make("Main Camera", V(0, 1.25f, 0), "MainCamera");
		head.AddComponent<Camera>();
		PlayerCollision player = Add<PlayerCollision>(head);

		GameObject torch = Make("torchObject", V(0.2f, 1.1f, 0.3f));
		torch.AddComponent<Light>();
		TorchControl torchControl = Add<TorchControl>(torch);
		Add<Flicker>(torch);
		Add<FlickeringLight>(torch);
		torch.AddComponent<Cardboard>();
		GameObject gui = Make("GameGui", V(0, 1.25f, 0.6f));
		gui.AddComponent<Renderer>();
		Add<GameGui>(gui);
		GameObject gauge = Make("torchGuiObject", V(0.3f, 0.9f, 0.6f));
		gauge.AddComponent<Renderer>();
		Add<Gui>(gauge);
		torchControl.player = head;
		torchControl.guiObject = gauge;

		// What the head gazes at, with the tags PlayerCollision reads.
		Make("door", Ring(1), "door", collider: true);
		Make("ashtray", Ring(2), "ashtray", collider: true);
		Make("chair", Ring(3), "chair", collider: true);
		Make("girlChair", Ring(4), "girlChair", collider: true, active: false);
		Make("chairTip", Ring(5), "chairFound", collider: true, active: false);
		Sound(Make("liar", Ring(6), "liar", collider: true, active: false));
		Sound(Make("doll1", Ring(7), "doll", collider: true, active: false));
		Make("doll2", Ring(8), "doll2", collider: true, active: false);
		GameObject musicBox = Make("musicBoxObject", Ring(9), "musicBox", collider: true, active: false);
		Sound(musicBox);
		MusicBox box = Add<MusicBox>(musicBox);
		box.player = head;
		box.animator = musicBox.AddComponent<Animator>();
		GameObject woman = Make("woman", Ring(10), "woman", collider: true, active: false);
		player.womanAnimator = woman.AddComponent<Animator>();
		// Woman and PlayerCollision get the same Animator, so bools set through either one show on
		// woman.
		Add<Woman>(woman).animator = player.womanAnimator;
		Make("womanCam", Ring(11), "womanCam", collider: true, active: false);

		// The rest of the room.
		Sound(Make("musicPlayer", V(0, 2, 0))).loop = true;
		Sound(Make("creak", V(2.9f, 1, 4)));
		Sound(Make("eye", V(1.5f, 0.05f, 0.5f)));
		Make("smoke", V(-5.1f, 0.9f, 1.5f)).AddComponent<ParticleSystem>();
		Make("outsideLight", V(2, 1.35f, 5)).AddComponent<Light>();
		foreach (string name in new[] { "lightOff", "lightOn", "doorCover", "roomLight", "cig", "cigLight", "room" })
			Make(name, V(0, 2.5f, 0));
		foreach (string name in new[] { "footSteps", "hands", "snow" })
			Make(name, V(0, 0, 2), active: false);
		player.guiObject = gui;
		Link(player);
	}
}
