using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh engine with the shell's scene builders, the start's own; the tests
/// then drive frames and taps as a player would.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Engine.Reset();
		Engine.Out = TextWriter.Null;
		Scenes.Register();
		Constans.CHAR_NO = 1;
		MyConstants.GamePlay1 = false;
	}

	protected static int Seen(string line) { return Engine.Log.Count(l => l == line); }

	protected static SoundController Sound { get { return Object.FindObjectOfType<SoundController>(); } }

	/// <summary>The gift pop-up: its box, glow, animated box and reward text, with its fade and a
	/// rate pop-up beside it.</summary>
	protected static RewardPopUp Gift(GameObject parent)
	{
		GameObject gift = Scenes.Obj("Gift", Scenes.Obj("Reward", parent));
		gift.transform.localScale = new Vector3(0f, 0f, 0f);
		gift.AddComponent<UnityEngine.UI.Button>();
		gift.AddComponent<TweenScale>().enabled = false;
		RewardPopUp reward = gift.AddComponent<RewardPopUp>();
		Scenes.Obj("GiftGlow", gift);
		Scenes.Obj("GiftBox", gift).AddComponent<Animation>();
		GameObject text = Scenes.Obj("RewardText", gift);
		text.AddComponent<TweenScale>().enabled = false;
		text.AddComponent<TweenPosition>().enabled = false;
		reward.settings_buttons = Scenes.Obj("Settings");
		reward.Fade_reward = Scenes.Img("FadeReward");
		reward.Fade_reward.SetActive(false);
		reward.rate = Scenes.Obj("Rate");
		reward.rate.AddComponent<RatePopuUp>().parent = Scenes.Obj("RatePopup", null, null, 0f, -1200f);
		return reward;
	}

	/// <summary>The level's shared feedback: tool bumps and the finish particles, with their stars.</summary>
	protected static OnCollision_Script Collision(GameObject manager)
	{
		OnCollision_Script collision = manager.AddComponent<OnCollision_Script>();
		collision.finishParticles = Scenes.Obj("FinishParticles");
		collision.finishParticles.AddComponent<ParticleSystem>();
		Scenes.Obj("Stars", collision.finishParticles).AddComponent<ParticleSystem>();
		return collision;
	}

	/// <summary>An object with a trigger box, on or off.</summary>
	protected static GameObject Spot(string name, GameObject parent, string tag, float x, float y, bool on = true, float size = 60f)
	{
		GameObject spot = Scenes.Obj(name, parent, tag, x, y);
		spot.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		spot.GetComponent<BoxCollider2D>().enabled = on;
		return spot;
	}

	/// <summary>Launches the game and lands on the main menu.</summary>
	protected static void Launch()
	{
		Engine.Load("Splash");
		Engine.Run(0.04f);
	}
}
