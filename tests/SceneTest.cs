using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the app as the start does, on a data folder of the test's own, with the log kept.
/// </summary>
public abstract class SceneTest : IDisposable {

	protected const string BANNER = "ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_BANNER_AD_UNIT";
	protected static readonly string[] SOLID = { "#######", "######", "#######", "######", "#######", "######", "#######", "######" };

	private readonly TextWriter stdout = Console.Out;
	protected readonly StringWriter log = new StringWriter();
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "scene-test-" + Guid.NewGuid().ToString("N"));
	protected GameController gc;

	protected SceneTest() {
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		Console.SetOut(log);
		UnityEngine.Random.InitState(7);
	}

	public void Dispose() {
		Console.SetOut(stdout);
		Environment.SetEnvironmentVariable("WEB_FOLDER", null);
		Application.platform = RuntimePlatform.Android;
		if (Directory.Exists(dir)) {
			Directory.Delete(dir, true);
		}
	}

	protected LinesController Lines {
		get { return gc.GetLines(); }
	}

	protected string Log {
		get { return log.ToString(); }
	}

	/// <summary>
	/// A run of the app on what the last run saved, up to its first frame.
	/// </summary>
	protected void Run(params string[] installedApps) {
		if (null != gc) {
			Host.Quit();
		}
		Host.Reset();
		foreach (string app in installedApps) {
			Host.InstallApp(app);
		}
		gc = SceneBuilder.Build();
		Host.RunFrame(SceneBuilder.FRAME_TIME);
	}

	protected T Find<T>(string tag) where T : class {
		return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	}

	/// <summary>
	/// The game's rows replaced by these, the lowest first, with the player in the middle of the
	/// lowest; a frame then starts what is on them and ends the old rows' effects.
	/// </summary>
	protected void Board(params string[] rows) {
		Lines.DestroyCurrentLines();
		foreach (string row in rows) {
			Lines.AddNewLine(row.ToCharArray());
		}
		Lines.ResetPlayerToZero();
		SceneBuilder.Play(SceneBuilder.FRAME_TIME);
	}

	/// <summary>
	/// On solid rows, six jumps left reach the row's end; the seventh falls.
	/// </summary>
	protected void LoseAfterSixJumps() {
		Board(SOLID);
		for (int i = 0; i < 7; i++) {
			Tap(true);
		}
	}

	/// <summary>
	/// A tap and the next frame, so short that no enemy moves.
	/// </summary>
	protected void Tap(bool left) {
		if (left) {
			gc.JumpLeft();
		} else {
			gc.JumpRight();
		}
		Host.RunFrame(0f);
	}

	/// <summary>
	/// The box a jump would land on, or null beyond the row's ends.
	/// </summary>
	protected BoxController Target(bool left) {
		BoxLineController line = Lines.GetLineAt(Lines.PlayerOnLine);
		BoxLineController next = Lines.GetLineAt(Lines.PlayerOnLine + 1);
		int pos = Lines.PlayerOnPos + (left ? -1 : 0) + (line.IsEven ? 0 : 1);
		return (0 <= pos && pos < next.BoxCount()) ? next.GetBoxAt(pos) : null;
	}

	/// <summary>
	/// A tap onto a box, toward the middle where both sides are boxes.
	/// </summary>
	protected void SafeJump() {
		BoxController left = Target(true);
		BoxController right = Target(false);
		bool leftSafe = null != left && !left.isFallTrough;
		bool rightSafe = null != right && !right.isFallTrough;
		Assert.True(leftSafe || rightSafe, "no box to land on");
		Tap(leftSafe && (!rightSafe || 3 <= Lines.PlayerOnPos));
	}

	protected HLineEnemyController EnemyOn(int row) {
		return Host.FindComponents<HLineEnemyController>().Find(enemy => enemy.onLine == Lines.GetLineAt(row));
	}
}
