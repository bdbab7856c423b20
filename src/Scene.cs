/*
 * Static lookup tables of spawn data for scenes 0-4: player car pose, five AI car poses, weapon
 * and king-cup pickup points, and Y bounds. Helpers split a game scene id into a Unity scene index
 * and a display index. Getters index straight into the arrays, so an index outside a table throws
 * IndexOutOfRangeException. The array getters return the stored arrays themselves, so a caller
 * that writes into one changes it for every later caller. Patrol and A* data are read from
 * AIPathInfo.
 */
using UnityEngine;

public class Scene
{
	/// <summary>
	/// With a private constructor, the class is used only through its static members.
	/// </summary>
	private Scene()
	{
	}
	
	public const int Scene0Index = 0;
	public const int Scene1Index = 1;
	public const int Scene2Index = 2;
	public const int Scene3Index = 3;
	public const int Scene4Index = 4;

	/// <summary>
	/// LowestY has one entry per scene 0-4. HighestY holds 1000 in each of its six entries.
	/// </summary>
	public static readonly float[] LowestY = new float[]{-6.467515f	,	-51.44673f	,	-0.7802225f	,	-1.038957f	,	-8.400025f	};
	public static readonly float[] HighestY = new float[]{1000	,1000,1000,1000,1000,1000};
	
	public const int LoadingSceneIndex = 6;
	
	public const int GarageSceneIndex = 0;

	
	/// <summary>
	/// The tens digit picks the Unity scene: 23 / 10 gives 2. Integer division truncates toward
	/// zero, so -13 gives -1.
	/// </summary>
	public static int TransforUnityScene(int gameScene)
	{
		return gameScene/10;
	}
	
	/// <summary>
	/// The ones digit: 23 % 10 gives 3. -13 gives -3, because the C# remainder keeps the sign of
	/// the dividend.
	/// </summary>
	public static int SceneDisplayIndex(int gameScene)
	{
		return gameScene%10;
	}
	
	/// <summary>
	/// AIPathInfo tables are indexed first by scene and then by path, and the inner array is
	/// returned as stored.
	/// </summary>
	public static Vector3[] getScenePatrol(int sceneIndex, int pathIndex)
	{
		return AIPathInfo.scenePatrol[sceneIndex][pathIndex];
	}
	
	public static float[] getScenePatrolAngle(int sceneIndex, int pathIndex)
	{
		return AIPathInfo.sceneAngle[sceneIndex][pathIndex];
	}
	
	/// <summary>
	/// Each scene has one A* point array and, through getSceneAStarEdge, one edge array, both read
	/// from AIPathInfo.
	/// </summary>
	public static Vector2[] getSceneAStar(int sceneIndex)
	{
		return AIPathInfo.sceneAStarPath[sceneIndex];
	}
	public static DoodleTool.Vector2i[] getSceneAStarEdge(int sceneIndex)
	{
		return AIPathInfo.sceneAStarEdge[sceneIndex];
	}
	
	
	/// <summary>
	/// Player spawn position for each scene, indices 0-4. getPlayerCarPosition adds a per-car
	/// height offset on top of it.
	/// </summary>
	private static Vector3[] mPlayerCarPosition = new Vector3[]{new Vector3(-5.013783f,			-5.264303f,			98.65894f	),
																new Vector3(20.77659f,			-42.03246f,			-102.5197f	),
																new Vector3(36.91565f,			0.8162785f,			20.35341f	),
																new Vector3(76.49078f,			0.8141003f,			-13.98589f	),
																new Vector3(-39.45791f,			4.466537f,			86.48057f	)};
	
	/// <summary>
	/// Quaternion.Euler takes degrees, so 209.4938 is a yaw of about 209 degrees. The scene-4 entry
	/// equals the later AI car rotations for that scene.
	/// </summary>
	private static Quaternion[] mPlayerCarRotation = new Quaternion[]{Quaternion.Euler(354.1688f,			209.4938f,		355.8138f),
																	  Quaternion.Euler(0f,				0f,				0f),
																	  Quaternion.Euler(0f,				235.6f,			0f),
																	  Quaternion.Euler(0f,				180f,			0f),
																	  Quaternion.Euler(0.119751f,		139.8812f,		0.004211424f)};
	
	
	public static Vector3[] getCarPositions(int sceneIndex)
	{
		return mCarPosition[sceneIndex];
	}
	
	/// <summary>
	/// Vector3 is a struct, so pos is a copy and the table stays unchanged. carType is 1-based:
	/// carType 1 reads CarYAdjust[0], and carType 0 would index -1 and throw. For example, scene 2
	/// with an offset of 0.2 gives Y = 0.8162785 + 0.2 = 1.0162785.
	/// </summary>
	public static Vector3 getPlayerCarPosition(int sceneIndex,int carType)
	{
		Vector3 pos = mPlayerCarPosition[sceneIndex];
		pos += new Vector3(0,CarInfos.CarYAdjust[carType-1],0);
		return pos;
	}
	
	/// <summary>
	/// Quaternion is a struct, so unlike the array getters this hands the caller its own copy.
	/// </summary>
	public static Quaternion getPlayerCarRotation(int sceneIndex)
	{
		return mPlayerCarRotation[sceneIndex];
	}

	public static Quaternion[] getCarRotation(int sceneIndex)
	{
		return mCarRotation[sceneIndex];
	}

	
	/// <summary>
	/// Weapon pickup points per scene, with 7, 12, 6, 12 and 9 entries for scenes 0-4. Blank lines
	/// in scenes 1, 3 and 4 split them into groups of three. Because the counts differ, callers
	/// have to use each array's Length.
	/// </summary>
	private static Vector3[][] mWeaponGeneratioinPositions = new Vector3[][] {
		//scene 0
		new Vector3[] {
			new Vector3(-94.36697f,				11.06108f,				32.63353f		),
			new Vector3(-46.03877f,				1.583481f,				9.591694f		),
			new Vector3(11.80182f,				2.85651f,				9.204823f		),
			new Vector3(6.028524f,				-0.6328583f,			66.23109f		),
			new Vector3(-38.20416f,				-1.225204f,				63.92627f		),
			new Vector3(-12.4365f,				-4.736366f,				94.23437f		),
			new Vector3(-24.34922f,				1.94696f,				-15.90731f		),
		},
		//scene 1
		new Vector3[] {
			new Vector3(20.9211f,				-45.62518f,				-32.77916f),
			new Vector3(14.45483f,				-45.62518f,				-32.89316f),
			new Vector3(7.58213f,				-45.62518f,				-32.22729f),
																	   
			new Vector3(-84.41539f,				-41.44624f,				111.7848f),
			new Vector3(-82.88742f,				-41.44624f,				105.3582f),
			new Vector3(-80.88936f,				-41.44624f,				98.20088f),
																	   
			new Vector3(3.0674f,				-42.1605f,				6.440952f),
			new Vector3(-4.125547f,				-42.1605f,				8.415453f),
			new Vector3(-10.80044f,				-42.1605f,				10.94752f),
																	   
			new Vector3(101.1635f,				-41.87344f,				35.8717f),
			new Vector3(95.11759f,				-41.91727f,				35.8717f),
			new Vector3(89.40498f,				-41.82285f,				37.14896f	),
		},
		//scene 2
		new Vector3[] {
			new Vector3(-39.42937f,				1.4939f,				-26.94247f	),
			new Vector3(30.74562f,				1.215263f,				15.23178f	),
			new Vector3(-17.54055f,				1.493896f,				24.82404f	),
			new Vector3(6.468086f,				1.772514f,				-45.27145f	),
			new Vector3(37.42456f,				0.9207649f,				-23.48727f	),
			new Vector3(-37.67355f,				1.346642f,				4.029579f	),
		},
		//scene 3
		new Vector3[] {
			new Vector3(-10.82937f,				0.9494743f,				-90.82571f	),
			new Vector3(-10.7808f,				0.9494705f,				-83.86677f	),
			new Vector3(-10.88739f,				0.9494705f,				-75.82056f	),
			
			new Vector3(-63.51435f,				0.9494705f,				17.75992f	),
			new Vector3(-44.45515f,				0.9494705f,				10.33081f	),
			new Vector3(-56.37478f,				0.9494705f,				18.17381f	),
			
			new Vector3(3.928381f,				0.9494705f,				59.76462f	),
			new Vector3(4.067358f,				0.9494705f,				52.5111f	),
			new Vector3(4.289415f,				0.9494705f,				45.52237f	),
			
			new Vector3(86.40431f,				0.9494705f,				8.071903f	),
			new Vector3(80.35819f,				0.9494705f,				8.130072f	),
			new Vector3(73.45619f,				0.9494705f,				8.355556f	),
		},
		//scene 4
		new Vector3[] {
			new Vector3(27.75748f,				1.469673f,				-21.63677f	),
			new Vector3(4.792101f,				1.634018f,				9.591694f	),
			new Vector3(20.44491f,				4.900204f,				77.49115f	),
																				 
			new Vector3(-8.8095f,				1.50267f,				-64.72545f	),
			new Vector3(-94.03364f,				1.50267f,				31.51331f	),
			new Vector3(-81.64749f,				3.057167f,				-17.63394f	),
																				 
			new Vector3(-57.17131f,				5.054077f,				68.30099f	),
			new Vector3(-35.48545f,				4.693764f,				62.89857f	),
			new Vector3(56.95097f,				1.50267f,				40.5055f	),
		},
	};
	
	/// <summary>
	/// King-cup points per scene, with 10, 2, 6, 0 and 10 entries. Scene 2 reuses the X and Z of
	/// its weapon points at a lower Y of 0.7143898. Scene 3 is an empty array, so it yields Length
	/// 0 rather than null.
	/// </summary>
	private static Vector3[][] mKingCupGeneratioinPositions = new Vector3[][] {
		//scene 0
		new Vector3[] {
			new Vector3(-102.9328f,				10.58481f,				34.35031f	),
			new Vector3(10.30644f,				2.380735f,				12.28285f	),
			new Vector3(-15.4426f,				-4.73057f,				89.26423f	),
			new Vector3(-68.41361f,				0.970211f,				-25.58823f	),
			new Vector3(-16.66224f,				-1.920691f,				64.37399f	),
			new Vector3(-99.42712f,				10.26525f,				18.74525f	),
			new Vector3(-34.80802f,				-2.518566f,				88.24974f	),
			new Vector3(4.50176f,				2.176403f,				2.417824f	),
			new Vector3(-57.95909f,				1.043657f,				-10.11491f	),
			new Vector3(14.79561f,				2.446695f,				31.46349f	),			
		},
		//scene 1
		new Vector3[] {
			new Vector3(26.9f,				-4f,				106.6f	),
			new Vector3(32.9f,				-4f,				104.6f	),
		},
		//scene 2
		new Vector3[] {
			new Vector3(-39.42937f,				0.7143898f,				-26.94247f	),
			new Vector3(30.74562f,				0.7143898f,				15.23178f	),
			new Vector3(-17.54055f,				0.7143898f,				24.82404f	),
			new Vector3(6.468086f,				0.7143898f,				-45.27145f	),
			new Vector3(37.42456f,				0.7143898f,				-23.48727f	),
			new Vector3(-37.67355f,				0.7143898f,				4.029579f	),
		},
		//scene 3
		new Vector3[0],	
		//scene 4
		new Vector3[] {
			new Vector3(-82.74565f,				1.347824f,				5.984848f	),
			new Vector3(57.22528f,				2.325455f,				38.76597f	),
			new Vector3(-74.52012f,				3.963177f,				73.29802f	),
			new Vector3(43.69747f,				2.086348f,				-11.22792f	),
			new Vector3(-11.543f,				4.759506f,				84.15797f	),
			new Vector3(24.54075f,				2.574623f,				-72.09726f	),
			new Vector3(27.44696f,				3.320671f,				68.18494f	),
			new Vector3(-59.15638f,				2.013958f,				-49.14148f	),
			new Vector3(5.303484f,				1.343542f,				8.186878f	),
			new Vector3(-74.30936f,				2.040077f,				40.75782f	),
		},
	};
	
	/// <summary>
	/// Five AI car spawn points per scene. In scenes 1-3 every Y equals that scene's player spawn
	/// Y, for example -42.03246 in scene 1. The 5x5 shape matches mCarRotation, so index i can be
	/// read from both tables.
	/// </summary>
	private static Vector3[][] mCarPosition = new Vector3[][]
	{
		//scene 0
		new Vector3[]
		{
			new Vector3(5.807748f,				3.376839f,			10.57221f	),
			new Vector3(-96.47654f,				11.32959f,			29.67284f	),
			new Vector3(-101.5318f,				0.7893429f,			-33.41141f	),
			new Vector3(-54.33224f,				1.566648f,			7.493706f	),
			new Vector3(-18.70852f,				-1.466265f,			65.1011f	),
		},
		//scene 1
		new Vector3[]
		{
			new Vector3(16.1029f,				-42.03246f,			-95.66342f	),
			new Vector3(15.86933f,				-42.03246f,			-102.5912f	),
			new Vector3(20.89162f,				-42.03246f,			-95.56526f	),
			new Vector3(11.61383f,				-42.03246f,			-95.43191f	),
			new Vector3(11.61383f,				-42.03246f,			-102.4109f	),
		},
		//scene 2
		new Vector3[]
		{
			new Vector3(-52.28309f,				0.8162785f,			-29.46825f),
			new Vector3(-54.23584f,				0.8162785f,			16.23305f),
			new Vector3(20.80615f,				0.8162785f,			-56.69913f),
			new Vector3(-16.07758f,				0.8162785f,			56.52612f),
			new Vector3(52.48867f,				0.8162785f,			-27.03877f),
		},
		//scene 3
		new Vector3[]
		{
			new Vector3(84.36613f,				0.8141003f,			-24.56057f),
			new Vector3(80.2653f,				0.8141003f,			-24.61143f),
			new Vector3(76.35993f,				0.8141003f,			-24.6466f),
			new Vector3(84.32146f,				0.8141003f,			-14.40621f),
			new Vector3(80.09745f,				0.8141003f,			-14.14851f),
		},
		//scene 4
		new Vector3[]
		{
			new Vector3(-6.859871f,				4.270741f,			60.88674f	),
			new Vector3(-24.58306f,				4.654129f,			81.91776f	),
			new Vector3(-7.238962f,				1.963528f,			7.642548f	),
			new Vector3(8.759621f,				4.352535f,			71.78306f	),
			new Vector3(-4.122717f,				4.706816f,			90.21039f	),
		},
	};
	
	/// <summary>
	/// Rotations in degrees for the AI cars above. Scene 1 leaves every car unrotated, and scene 3
	/// turns all five by 180 degrees about Y. Scene 4 nearly repeats the player's scene-4 rotation.
	/// </summary>
	private static Quaternion[][] mCarRotation = new Quaternion[][]
	{
		//scene 0
		new Quaternion[]
		{
			Quaternion.Euler(0f,				33.40001f,			0f	),
			Quaternion.Euler(0f,				50.00002f,			0f	),
			Quaternion.Euler(0f,				50.00002f,			0f	),
			Quaternion.Euler(0f,				42.91f,				0f	),
			Quaternion.Euler(355.0596f,			220.5f,				-3.213590E-07f	),
		},
		//scene 1
		new Quaternion[]
		{
			Quaternion.Euler(0f,				0f,				0f	),
			Quaternion.Euler(0f,				0f,				0f	),
			Quaternion.Euler(0f,				0f,				0f	),
			Quaternion.Euler(0f,				0f,				0f	),
			Quaternion.Euler(0f,				0f,				0f	),
		},
		//scene 2
		new Quaternion[]
		{
			Quaternion.Euler(0f,				41.1f,				0f	),
			Quaternion.Euler(0f,				94.00001f,			0f	),
			Quaternion.Euler(0f,				300.0001f,			0f	),
			Quaternion.Euler(0f,				300.0001f,			0f	),
			Quaternion.Euler(0f,				300.0001f,			0f	),
		},
		//scene 3
		new Quaternion[]
		{
			Quaternion.Euler(0f,				180f,				0f	),
			Quaternion.Euler(0f,				180f,				0f	),
			Quaternion.Euler(0f,				180f,				0f	),
			Quaternion.Euler(0f,				180f,				0f	),
			Quaternion.Euler(0f,				180f,				0f	),
		},
		//scene 4
		new Quaternion[]
		{
			Quaternion.Euler(0.1197532f,		139.8812f,		0.004223094f	),
			Quaternion.Euler(0.119751f,			139.8812f,		0.004211424f	),
			Quaternion.Euler(0.119751f,			139.8812f,		0.004211424f	),
			Quaternion.Euler(0.119751f,			139.8812f,		0.004211424f	),
			Quaternion.Euler(0.119751f,			139.8812f,		0.004211424f	),
		},
	};
	
	/// <summary>
	/// Returns the stored array, so its Length, not a fixed count, bounds the valid weapon slots.
	/// </summary>
	public static Vector3[] getWeaponPosition(int sceneIndex)
	{
		return mWeaponGeneratioinPositions[sceneIndex];
	}
	
	/// <summary>
	/// Scene 3 yields an array of Length 0, so a loop over the result does nothing there.
	/// </summary>
	public static Vector3[] getKingCupPosition(int sceneIndex)
	{
		return mKingCupGeneratioinPositions[sceneIndex];												
	}
	
}
