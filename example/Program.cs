/*
 * Runs one headless match from the command line. It checks the arguments, installs the host, sets
 * mode, arena and level, holds the throttle down and switches to the game. It then steps the
 * engine until the arena exists and runs it one second at a time. Each second it prints every
 * car's position and life, plus the crown owner in crown mode. At the end it prints scores, the
 * player's kills and the player's rank.
 */
using System;
using UnityEngine;

/// <summary>
/// Runs one match: dotnet run --project example -- MODE ARENA SECONDS
/// (mode 0 combat, 1 crown, 2 race, 3 duel; arena 0 to 4).
/// </summary>
public static class Program {

	public static int Main(string[] args) {
		// Missing arguments default to mode 0, arena 0 and 30 seconds; a non-number makes
		// int.Parse throw.
		int mode = args.Length > 0 ? int.Parse(args[0]) : 0;
		int arena = args.Length > 1 ? int.Parse(args[1]) : 0;
		int seconds = args.Length > 2 ? int.Parse(args[2]) : 30;
		if (mode < 0 || mode > 3 || arena < 0 || arena > 4 || seconds < 0) {
			Console.Error.WriteLine("usage: MODE(0-3) ARENA(0-4) SECONDS");
			return 2;
		}
		if (mode == 1 && Scene.getKingCupPosition(arena).Length == 0) {
			Console.Error.WriteLine("arena " + arena + " has no crown points: no crown mode there");
			return 2;
		}
		GameHost.Install();
		GlobalManager.setModeIndex(mode);
		GlobalManager.setUnitySceneIndex(arena);
		// Levels count from 1, so arena 0 is level 1.
		GlobalManager.setLevelNo(arena + 1);
		Input.SetAxis("Throttle", 1);
		SceneSwitcher.SwitchToGame();
		// Steps frame by frame until BuildArena has assigned the game root.
		while (GameHost.game == null) {
			Engine.Step();
		}
		for (int s = 1; s <= seconds; s++) {
			Engine.Run(1);
			Console.WriteLine("t=" + s + "s");
			foreach (GameObject car in GameHost.Cars()) {
				GameCarFightData data = car.GetComponent<GameCarFightData>();
				Vector3 p = car.transform.position;
				Console.WriteLine(string.Format("  {0,-10} ({1,7:F1},{2,7:F1},{3,7:F1}) life {4}",
					CarInfos.getAICarDriverName(data.driverNo), p.x, p.y, p.z, data.life));
			}
			if (mode == 1 && KingCup.KingCupExits) {
				Console.WriteLine("  crown: " + (KingCup.INSTANCE.GetOwnerName() ?? "none"));
			}
		}
		Console.WriteLine("scores:");
		foreach (GameObject car in GameHost.Cars()) {
			string name = CarInfos.getAICarDriverName(car.GetComponent<GameCarFightData>().driverNo);
			Console.WriteLine("  " + name + " " + GameData.getScoreNumber(name));
		}
		Console.WriteLine("player kills: " + GameData.getKillCount() + ", rank: " + GameData.getPlayerRank() + " of " + GameHost.Cars().Count);
		return 0;
	}
}
