// The host's part: no scene files exist, so each level of the build list is laid out here in code,
// with only the objects that its scripts use: the names and tags they look up, their public fields
// wired as a scene would wire them, prefabs for what they instantiate, and colliders sized so that
// their rays and contacts can happen. Clips, sounds, textures and GUI styles are named placeholders
// named after the fields that hold them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Example
{
	public static class Scenes
	{
		public const string LightBike = "Fatguy-on-harley_animated-FBX 1";
		// A blow's clip runs at least the 0.75 s after which the score scripts look for the crash.
		static Dictionary<string, float> lengths = new Dictionary<string, float> {
			{ "punch", 0.8f }, { "attack", 0.8f }, { "kick", 0.8f }, { "death", 1.5f }, { "survive", 2f },
			{ "unstable", 0.5f }, { "stunt", 2f }, { "stunt1", 2f }, { "stunt2", 2f }, { "stunt3", 2f } };
		static Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

		public static void LayOut(string level)
		{
			switch (level)
			{
			case "mainMenu3": MainMenu(); break;
			case "bikeSelection": BikeSelection(); break;
			case "sceneNewEnv": KnockoutLight(); break;
			case "heavyBikeEnvoirment": KnockoutHeavy(); break;
			case "endlessMode": Endless(false); break;
			case "heavybikeGame": Endless(true); break;
			case "aiCar": AiCar(); break;
			default: throw new ArgumentException("no level " + level);
			}
		}

		// ---- helpers ----
		static GameObject O(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(x, y, z);
			go.transform.localRotation = Quaternion.identity;
			return go;
		}
		static AnimationClip Clip(string name)
		{
			AnimationClip c;
			if (!clips.TryGetValue(name, out c))
			{
				float length;
				clips[name] = c = new AnimationClip(name, lengths.TryGetValue(name, out length) ? length : 1f);
			}
			return c;
		}
		// Adds a script and fills its empty clip, sound, texture and style fields with placeholders.
		static T Add<T>(GameObject go) where T : Component
		{
			T c = go.AddComponent<T>();
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(c);
				if (f.FieldType == typeof(AnimationClip) && v == null) f.SetValue(c, Clip(f.Name));
				else if (f.FieldType == typeof(AudioClip) && v == null) f.SetValue(c, new AudioClip(f.Name));
				else if ((f.FieldType == typeof(Texture2D) || f.FieldType == typeof(Texture)) && v == null) f.SetValue(c, new Texture2D(f.Name));
				else if (f.FieldType == typeof(GUIStyle))
				{
					GUIStyle s = (GUIStyle)v ?? new GUIStyle();
					if (s.name == "") s.name = f.Name;
					f.SetValue(c, s);
				}
			}
			return c;
		}
		static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }
		static BoxCollider Box(GameObject go, float sx, float sy, float sz, float cx = 0, float cy = 0, float cz = 0, bool trigger = false)
		{
			BoxCollider b = go.AddComponent<BoxCollider>();
			b.size = new Vector3(sx, sy, sz);
			b.center = new Vector3(cx, cy, cz);
			b.isTrigger = trigger;
			return b;
		}
		static Rigidbody Body(GameObject go, bool kinematic = false)
		{
			Rigidbody r = go.AddComponent<Rigidbody>();
			r.isKinematic = kinematic;
			r.constraints = RigidbodyConstraints.FreezeRotation;
			return r;
		}
		static GameObject Shown(string name, GameObject parent, string texture = null)
		{
			GameObject go = O(name, 0, 0, 0, parent);
			go.AddComponent<Renderer>().material.mainTexture = new Texture2D(texture ?? name);
			return go;
		}
		static GameObject Prefab(GameObject go) { return Engine.Prefab(go); }
		static GameObject Piece(string name)
		{
			GameObject go = O(name);
			go.AddComponent<Renderer>();
			return Prefab(go);
		}
		static GameObject[] Pieces(string name, int count)
		{
			GameObject[] list = new GameObject[count];
			for (int i = 0; i < count; i++) list[i] = Piece(name + (i + 1));
			return list;
		}
		static GameObject FinishLine(string name)
		{
			GameObject go = Piece(name);
			Box(go, 30, 10, 4, 0, 0, 0, true);
			return go;
		}
		static Camera MainCamera(float x, float y, float z)
		{
			GameObject cam = O("Main Camera", x, y, z);
			cam.tag = "MainCamera";
			return cam.AddComponent<Camera>();
		}
		static void Lights(handleArrow lights)
		{
			GameObject root = lights.gameObject;
			lights.arrow = O("arrow", 0, 0, 0, root).transform;
			foreach (string colour in new[] { "redlight", "yellowlight", "greenlight" })
			{
				GameObject group = O(colour, 0, 0, 0, root);
				O(colour + "Lamp", 0, 0, 0, group).SetActive(false);
				Set(lights, colour, group.transform);
			}
		}
		// The boost meter starts empty.
		static void Meter(object boost)
		{
			GUIStyle style = (GUIStyle)boost.GetType().GetField("booststyle").GetValue(boost);
			style.normal.background = (Texture2D)boost.GetType().GetField("boostempty").GetValue(boost);
		}
		static GameObject Booster(GameObject player, Camera cam, float[] lanes)
		{
			GameObject pickup = O("booster");
			Box(pickup, 2, 2, 2, 0, 0, 0, true);
			Add<boostercollision>(pickup);
			Prefab(pickup);
			booster spawner = Add<booster>(O("boosterSpawner"));
			spawner.mainCamera = cam;
			spawner.Player = player.transform;
			spawner.xAxisLanes = lanes;
			spawner.boosterPrefab = new[] { pickup };
			return pickup;
		}

		// ---- 0: the main menu and its scenery ----
		static void MainMenu()
		{
			GameObject menu = O("menu");
			MainMenuScript script = Add<MainMenuScript>(menu);
			string[] names = { "play", "help", "moreGames", "share", "yes", "no", "soundOff", "soundOn" };
			GUIStyle[] styles = new GUIStyle[18];
			for (int i = 0; i < styles.Length; i++)
				styles[i] = new GUIStyle { name = i < names.Length ? names[i] : i == 17 ? "close" : "style" + i };
			script.AllButtons = new GUISkin { name = "AllButtons", customStyles = styles };
			Add<menuBike2>(menu);
			O("LeaderBoard");

			Camera cam = MainCamera(1748.389f, -285f, -10f);
			Add<splashScreen>(cam.gameObject);
			Add<cameraa>(cam.gameObject).child = menu.transform;

			// The rider of the endless menu track: it faces back, so its local back is world forward.
			GameObject rider = O("menuBike", 1748.389f, -290.0085f, 0);
			rider.transform.rotation = Quaternion.Euler(0, 180, 0);
			rider.AddComponent<Animation>().wrapMode = WrapMode.Loop;
			Body(rider, true);
			Box(rider, 1, 1.5f, 2.5f, 0, 0.75f);
			menuMove move = Add<menuMove>(rider);
			move.wheelFL = O("wheelFL", 0, 0.3f, 1, rider).transform;
			move.wheelRL = O("wheelRL", 0, 0.3f, -1, rider).transform;
			menutrack track = Add<menutrack>(rider);
			track.Track = Pieces("menuTrack", 4);
			track.TimeFinishLine = FinishLine("TimeFinishLine");

			// The stunt bike that changes its skin.
			GameObject stunter = O("bike2", 1745f, -290.0085f, 5f);
			stunter.transform.localScale = new Vector3(-1, 1, 1);
			stunter.AddComponent<Animation>();
			Shown("biker-v3", stunter, "biker_t00");
			bike2 stunts = Add<bike2>(stunter);
			stunts.bike2Appear = stunter.transform;
			Add<bikemovement>(stunter);

			// The bike on wheel colliders.
			GameObject wheeled = O("wheelBike", 1752f, -290.0085f, 5f);
			wheeled.AddComponent<Animation>();
			Body(wheeled).mass = 100;
			wheelcolliderss wheels = Add<wheelcolliderss>(wheeled);
			wheels.FrontLeftWheel = O("frontWheel", 0, 0.3f, 1, wheeled).AddComponent<WheelCollider>();
			wheels.BackLeftWheel = O("backWheel", 0, 0.3f, -1, wheeled).AddComponent<WheelCollider>();
			wheels.wheel = O("wheel", 0, 0.3f, -1, wheeled).transform;

			guistyling items = Add<guistyling>(O("menuItems"));
			items.endless = O("endless", -4, 0, 10).transform;
			items.knockout = O("knockout", 0, 0, 10).transform;
			items.timemode = O("timemode", 4, 0, 10).transform;
			items.player = rider.transform;

			Add<tracktranslate>(O("backgroundTrack", 1748.389f, -291f, 300f));
		}

		// ---- 1: bike selection ----
		static void BikeSelection()
		{
			GameObject cam = O("selectionCamera", 3.5f, 2.5f, 0);
			cam.AddComponent<Camera>();
			cam.AddComponent<AudioSource>();
			bikeSelection selection = Add<bikeSelection>(cam);
			for (int i = 1; i <= 10; i++)
			{
				GameObject bike = O("bike" + i, 0, 0, (i - 1) * 10);
				Box(bike, 2, 6, 2, 0, 2.5f);
				bool heavy = i == 3 || i == 4 || i == 9 || i == 10;
				if (heavy) Shown("biker-v3", bike, "biker_t0" + (i % 10));
				else { Shown("biker_fat-01", bike, "biker_fat" + i); Shown("bike_body", bike, "bike_body" + i); }
				Set(selection, "bike" + i, bike.transform);
			}
			bikeselectionTrack track = Add<bikeselectionTrack>(cam);
			track.Track = Pieces("selectionTrack", 4);
			track.TimeFinishLine = FinishLine("TimeFinishLine");
		}

		// ---- the light bike, as the knockout race and endless mode both ride it ----
		static GameObject LightRider(float x)
		{
			// The model faces its local back, so the bike is turned around to face the road.
			GameObject bike = Rider(O(LightBike, x, 0, 0), Quaternion.Euler(0, 180, 0), "biker_fat-01", "bike_body");
			O("wheelFL", 0, 0.3f, 1, bike);
			O("wheelRL", 0, 0.3f, -1, bike);
			O("eventPoint", 0, 0.5f, -1.4f, bike).transform.localRotation = Quaternion.Euler(0, 180, 0);
			O("backHit", 0, 0.5f, 1.4f, bike);
			O("Camera", 0, 3, 6, bike).AddComponent<Camera>();
			return bike;
		}
		// A player's bike: the body that rides and takes blows, the rider and bike models, the fist and
		// the foot, the race sound and the boost fire.
		static GameObject Rider(GameObject bike, Quaternion rotation, string rider, string body)
		{
			bike.transform.rotation = rotation;
			bike.tag = "Player";
			Body(bike);
			Box(bike, 1, 1.5f, 2.5f, 0.02f, 0.75f);
			bike.AddComponent<AudioSource>();
			bike.AddComponent<Animation>();
			Shown(rider, bike);
			Shown(body, bike);
			Strike("punch", bike, 0, 8);
			Strike("kick", bike, 2, 4);
			O("raceSound", 0, 0, 0, bike).AddComponent<AudioSource>();
			O("shiftParticle", 0, 0.3f, 1.5f, bike).SetActive(false);
			O("shiftParticle2", 0, 0.3f, 1.5f, bike).SetActive(false);
			return bike;
		}
		// A fist or a foot: a disabled collider beside the bike that a blow turns on. It reaches a rival
		// in the next lane, which is too far for the rival's own side rays, a little ahead or behind.
		static void Strike(string name, GameObject bike, float centerX, float width)
		{
			GameObject go = O(name, 0, 0, 0, bike);
			go.tag = "PlayerAttack";
			Box(go, width, 1, 8, centerX, 0.75f).enabled = false;
		}
		// Adds the rider's script and wires the parts of the bike that it names.
		static T Control<T>(GameObject bike) where T : Component
		{
			T control = Add<T>(bike);
			Set(control, "player", bike.transform);
			Set(control, "raycastpunch", bike.transform.Find("punch"));
			Set(control, "raycastkick", bike.transform.Find("kick"));
			foreach (string part in new[] { "raceSound", "shiftParticle", "shiftParticle2" })
				if (typeof(T).GetField(part) != null) Set(control, part, Child(bike, part));
			return control;
		}
		// The score scripts sit on the fist and the foot, which touch the rivals.
		static void Scoring<T>(GameObject bike) where T : Component
		{
			foreach (string strike in new[] { "punch", "kick" })
				Set(Add<T>(Child(bike, strike)), "player", bike.transform);
		}
		static GameObject Child(GameObject bike, string name) { return bike.transform.Find(name).gameObject; }

		// A rival's body: its box reaches out to the side it faces, so a mirrored strike can land.
		static GameObject Rival(string name, float x, float z, string rider, string body)
		{
			GameObject rival = O(name, x, 0, z);
			rival.tag = "Opponent";
			rival.transform.localScale = new Vector3(1.5f, 1, 1);
			Body(rival);
			Box(rival, 1.2f, 1.5f, 2.5f, 0.6f, 0.75f);
			rival.AddComponent<Animation>();
			rival.AddComponent<AudioSource>();
			Shown(rider, rival);
			Shown(body, rival);
			return rival;
		}
		static T KnockoutRival<T>(GameObject player, float x, float z, float speed) where T : opponentControls
		{
			GameObject rival = Rival("opponent", x, z, "biker_fat-01", "bike_body");
			T control = Add<T>(rival);
			control.speed = speed;
			control.player = player.transform;
			control.opponent = rival.transform;
			control.wheelFL = O("wheelFL", 0, 0.3f, 1, rival).transform;
			control.wheelRL = O("wheelRL", 0, 0.3f, -1, rival).transform;
			return control;
		}
		static readonly float[][] rivalPlaces = {
			new[] { -1.2f, 8f, 41f }, new[] { 6.79f, 8f, 39f }, new[] { 6.2f, 0f, 40f }, new[] { -1.2f, -12f, 39f }, new[] { 6.79f, -12f, 38f } };

		// The start lights and the camera that turns to the bike during the countdown, then follows it.
		static Camera Countdown<T>(GameObject bike) where T : Component
		{
			Camera cam = MainCamera(2.5f, 4, -8);
			T follow = Add<T>(cam.gameObject);
			Set(follow, "target", bike.transform);
			Set(follow, "player", bike.transform);
			Add<SmoothLookAt>(cam.gameObject).target = bike.transform;
			Lights(Add<handleArrow>(O("startLights", 2.5f, 5, 20)));
			return cam;
		}
		// The track pieces and the markers that the course places by level; the lap-complete marker is
		// a trigger across the road, saved where the first level has it.
		static void Course(Component course, int pieces, float lapEnd)
		{
			Set(course, "Track", Pieces("track", pieces));
			Set(course, "finalLap", O("finalLap").transform);
			GameObject lap = O("lapComplete", 2.458419f, -0.8f, lapEnd);
			Box(lap, 20, 6, 4, 0, 0, 0, true);
			Set(course, "lapComplete", lap.transform);
			Set(course, "snowEnterance", O("snowEnterance").transform);
		}

		// The five rivals of a knockout race at the given speed, the race order over them, the HUD and
		// the boosters.
		static void Field<TControl, THits, TGui>(GameObject bike, Camera cam, float speed, ObjectController rivals)
			where TControl : opponentControls where THits : Component where TGui : Component
		{
			Common position = Add<Common>(bike);
			for (int i = 0; i < 5; i++)
			{
				float[] place = rivalPlaces[i];
				TControl rival = KnockoutRival<TControl>(bike, place[0], place[1], place[2] * speed / 40);
				THits hits = Add<THits>(rival.gameObject);
				Set(hits, "itself", rival.transform);
				Set(hits, "Player", bike.transform);
				if (rivals != null) Set(rivals, "bike" + (i + 1), rival.transform);
				Set(position, "bike" + (i + 1), rival.gameObject);
			}
			position.playerBike = bike;
			GameObject graphics = O("graphics");
			graphics.AddComponent<AudioSource>();
			Add<TGui>(graphics);
			Booster(bike, cam, new[] { -1.2f, 2.5f, 6.79f });
		}

		// ---- 2: the knockout race on the light bike ----
		static void KnockoutLight()
		{
			GameObject bike = LightRider(2.5f);
			PlayerControl control = Control<PlayerControl>(bike);
			turn steering = Add<turn>(bike);
			steering.player = Child(bike, "bike_body").transform;
			controlsofPlayer rider = Add<controlsofPlayer>(bike);
			rider.raceobj = control.raceSound;
			rider.wheelFL = Child(bike, "wheelFL").transform;
			rider.wheelRL = Child(bike, "wheelRL").transform;
			rider.rearWheel1 = O("rearWheel", 0, 0.3f, -1, bike).AddComponent<WheelCollider>();
			GameObject front = O("frontWheel", 0, 0.3f, 1, bike);
			rider.frontWheel1 = front.AddComponent<WheelCollider>();
			front.AddComponent<WheelSkidmarks>().enabled = false;
			boostControl boost = Add<boostControl>(bike);
			Meter(boost);
			MotorAnimation motion = Add<MotorAnimation>(bike);
			motion.player = bike.transform;
			motion.playerRoot = bike.transform;
			motion.eventPoint = Child(bike, "eventPoint").transform;
			motion.backHit = Child(bike, "backHit").transform;
			Add<attackRivals>(bike);
			Scoring<scoreOnAttack>(bike);

			// The weapon: a trigger ahead of the bike on its own kinematic body.
			GameObject gun = O("gun", 0, 0, 0, bike);
			Body(gun, true);
			Box(gun, 10, 4, 40, 0, 1, -20, true);
			Fire fire = Add<Fire>(gun);
			fire.fireButton = O("fireButton").AddComponent<GUITexture>();
			fire.fireArm = O("fireArm", 0, 1, 1, bike);
			fire.fireArm.SetActive(false);
			fire.firecamera = O("fireCamera", 0, 2, -2, bike).AddComponent<Camera>();
			fire.firecamera.enabled = false;
			fire.Bomb1 = Prefab(O("explosion"));

			// The pooled traffic.
			PlayerCar_Script traffic = Add<PlayerCar_Script>(bike);
			traffic.PlayerCar = bike;
			traffic.Car1Model = Prefab(Vehicle<Car1AIScript>("car1", "Traffic")).transform;
			traffic.Car2Model = Police().transform;
			traffic.TruckModel = Prefab(Vehicle<TruckAIScript>("truck", "Traffic3")).transform;
			// A traffic car that keeps to its lane and drives on ahead of the start.
			TrafficCarScript ahead = Vehicle<TrafficCarScript>("trafficCar", "Traffic").GetComponent<TrafficCarScript>();
			ahead.transform.position = new Vector3(6.79f, 0, 60);
			ahead.PlayerCar = bike;
			ahead.carPosition = CarDirection.Normal;

			Camera cam = Countdown<MotorCamera>(bike);
			Course(Add<tracks>(O("trackManager")), 5, 3241.802f);

			Field<opponentControls, attackedScript, styleGui>(bike, cam, 40, Add<ObjectController>(O("rivals")));
		}

		static GameObject Vehicle<T>(string name, string tag) where T : Component
		{
			GameObject car = O(name);
			car.tag = tag;
			Box(car, 2, 1.5f, 4, 0, 0.75f);
			car.AddComponent<Animation>();
			O("IndicatorRight", 1, 0.5f, -2, car).AddComponent<Renderer>();
			O("IndicatorLeft", -1, 0.5f, -2, car).AddComponent<Renderer>();
			Add<T>(car);
			return car;
		}
		static GameObject Police()
		{
			GameObject car = O("police");
			car.tag = "Traffic2";
			Body(car, true);
			Box(car, 6, 1.5f, 5, 0, 0.75f, 0, true);
			Car2AIScript police = Add<Car2AIScript>(car);
			police.leftHand = O("leftHand", -1.35f, 1, 0, car);
			police.rightHand = O("rightHand", 1.35f, 1, 0, car);
			police.redLight = O("redLight", -0.5f, 1.6f, 0, car).AddComponent<Light>();
			police.blueLight = O("blueLight", 0.5f, 1.6f, 0, car).AddComponent<Light>();
			police.gunFire = car.AddComponent<AudioSource>();
			police.ThisCar = car;
			return Prefab(car);
		}

		// ---- 3: the knockout race on the heavy bike ----
		// The heavy bike rides under the root that translate steers along its own y axis: turned about
		// z, that axis lies across the road.
		static GameObject HeavyRider()
		{
			GameObject root = O("bikeRoot", 2.5f, 0, 0);
			root.transform.rotation = Quaternion.Euler(0, 0, 90);
			GameObject bike = Rider(O("Player", 0, 0, 0, root), Quaternion.identity, "biker-v3", "bike_crb");
			translate drive = Add<translate>(root);
			drive.childplayer = bike.transform;
			drive.player = bike.transform;
			drive.wheelFL = O("wheelFL", 0, 0.3f, 1, bike).transform;
			drive.wheelRL = O("wheelRL", 0, 0.3f, -1, bike).transform;
			return bike;
		}

		static void KnockoutHeavy()
		{
			GameObject bike = HeavyRider();
			// The body's drag bounds the speed that translate adds while boosting.
			bike.rigidbody.drag = 5;
			tallguyControls control = Control<tallguyControls>(bike);
			control.rearWheel1 = O("rearWheel", 0, 0.3f, -1, bike).AddComponent<WheelCollider>();
			collision crash = Add<collision>(bike);
			crash.player = bike.transform;
			crash.playerRoot = bike.transform.parent;
			crash.eventPoint = O("eventPoint", 0, 0.5f, 1.4f, bike).transform;
			crash.backHit = O("backHit", 0, 0.5f, -1.4f, bike).transform;
			crash.raceobj = control.raceSound;
			tallguyboost boost = Add<tallguyboost>(bike);
			Meter(boost);
			Add<limitation>(bike).player = bike.transform;
			Add<attackingRival>(bike);
			Scoring<score>(bike);

			Camera cam = Countdown<camFollow>(bike);
			Course(Add<trackInstantiation>(O("trackManager")), 4, 4452.92f);

			// translate and the body's drag keep the heavy bike at 75 where the light ones ride at 40; its
			// rivals ride a little slower, so that it draws level with the one alongside.
			Field<opponentControl, attacked, graphicsStyle>(bike, cam, 74.5f, null);
		}

		// ---- 4 and 5: endless and time mode, light bike (endlessMode) or heavy bike (heavybikeGame) ----
		static void Endless(bool heavy)
		{
			// The bike starts where the game counts the distance from: endlessmodeControl adds 1018 to
			// its z, endlessTallguyControl 1016.
			float start = -1018;
			if (heavy) start = -1016;
			GameObject bike;
			GameObject leftTarget = O("leftTarget", -1.65f, 0, start), rightTarget = O("rightTarget", 7.46f, 0, start);
			if (heavy)
			{
				bike = HeavyRider();
				bike.transform.parent.position = new Vector3(2.5f, 0, start);
				Control<endlessTallguyControl>(bike).rearWheel1 = O("rearWheel", 0, 0.3f, -1, bike).AddComponent<WheelCollider>();
				Add<limitation>(bike).player = bike.transform;
				Scoring<score>(bike);
			}
			else
			{
				bike = LightRider(2.5f);
				bike.transform.position = new Vector3(2.5f, 0, start);
				endlessmodeControl control = Control<endlessmodeControl>(bike);
				control.leftTarget = leftTarget.transform;
				control.rightTarget = rightTarget.transform;
				Add<turn>(bike).player = Child(bike, "bike_body").transform;
				Scoring<scoreOnAttack>(bike);
			}
			foreach (GameObject target in new[] { leftTarget, rightTarget })
			{
				Body(target);
				Add<targetMove>(target).player = bike.transform;
			}
			trackEndless course = Add<trackEndless>(bike);
			course.Track = Pieces("track", 5);
			course.TimeFinishLine = FinishLine("TimeFinishTimeMode");

			Camera cam = MainCamera(2.5f, 4, start - 8);
			if (heavy) Add<camFollow>(cam.gameObject).target = bike.transform;
			else Add<MotorCamera>(cam.gameObject).target = bike.transform;
			Lights(Add<handleArrow>(O("startLights", 2.5f, 5, start + 20)));

			// A rival of each kind: one on controls, one on Opponentendless driven by endlessTranslate.
			EndlessRival<controls, attackedByOthers>("opponent", -1.648953f, "biker_fat-01", "bike_body", bike, leftTarget, rightTarget);
			GameObject tall = EndlessRival<Opponentendless, endlessAttack>("opponentTallguys", 7.462253f, "biker-v3", "bike_crb", bike, leftTarget, rightTarget);
			endlessTranslate drive = Add<endlessTranslate>(O("opponentDriver"));
			drive.childplayer = tall.transform;
			drive.player = bike.transform;

			if (!heavy)
			{
				TrafficManager traffic = Add<TrafficManager>(O("trafficManager"));
				traffic.mainCamera = cam;
				traffic.Player = bike.transform;
				traffic.xAxisLanes = new[] { 0.8f, 3f, 5.2f };
				GameObject barrel = O("barrel");
				barrel.tag = "hurdle";
				Box(barrel, 1, 1.5f, 1);
				GameObject car = O("car");
				car.tag = "Traffic";
				Box(car, 2, 1.5f, 4);
				traffic.bike = new[] { Prefab(barrel), Prefab(car) };
			}

			GameObject graphics = O("graphics");
			graphics.AddComponent<AudioSource>();
			endlessmodeGraphics hud = Add<endlessmodeGraphics>(graphics);
			hud.gamebar = new Texture2D("gameplaybar10");
			Booster(bike, cam, new[] { 0.8f, 3f, 5.2f });
		}

		// An endless rival with its controller and the script that takes the player's blows. It starts a
		// little ahead, where its controller draws it back beside the player.
		static GameObject EndlessRival<TControl, THits>(string name, float x, string rider, string body, GameObject player, GameObject leftTarget, GameObject rightTarget)
			where TControl : Component where THits : Component
		{
			GameObject rival = Rival(name, x, player.transform.position.z + 4, rider, body);
			TControl control = Add<TControl>(rival);
			Set(control, "opponent", rival.transform);
			Set(control, "player", player.transform);
			Set(control, "wheelFL", O("wheelFL", 0, 0.3f, 1, rival).transform);
			Set(control, "wheelRL", O("wheelRL", 0, 0.3f, -1, rival).transform);
			THits hits = Add<THits>(rival);
			Set(hits, "itself", rival.transform);
			Set(hits, "leftTarget", leftTarget.transform);
			Set(hits, "rightTarget", rightTarget.transform);
			return rival;
		}

		// ---- the host setup "aiCar": a car on wheel colliders follows a short route ----
		static void AiCar()
		{
			GameObject ground = O("ground", 0, -0.5f, 50);
			ground.tag = "Terrain";
			Box(ground, 200, 1, 300);

			GameObject car = O("aiCar", 0, 0, 0);
			Rigidbody body = Body(car);
			body.mass = 10;
			body.drag = 0.5f;
			car.AddComponent<AudioSource>();
			AICarScript ai = Add<AICarScript>(car);
			ai.centerOfmass = O("centerOfMass", 0, 0.3f, 0, car);
			ai.topSpeed = 40;
			ai.wheelFL = Wheel(car, "FL", -0.8f, 1.3f);
			ai.wheelFR = Wheel(car, "FR", 0.8f, 1.3f);
			ai.wheelRL = Wheel(car, "RL", -0.8f, -1.3f);
			ai.wheelRR = Wheel(car, "RR", 0.8f, -1.3f);
			GameObject route = O("PathGroup");
			float[][] points = { new[] { 0f, 30f }, new[] { 15f, 60f }, new[] { 30f, 90f }, new[] { 0f, 120f } };
			for (int i = 0; i < points.Length; i++) O("waypoint" + (i + 1), points[i][0], 0, points[i][1], route);
			ai.PathGroup = route.transform;

			GameObject box = O("box", 1.28f, 1.3f, 8f);
			Box(box, 2, 2, 1);
		}
		static WheelCollider Wheel(GameObject car, string corner, float x, float z)
		{
			WheelCollider wheel = O("wheelCollider" + corner, x, 0.5f, z, car).AddComponent<WheelCollider>();
			Add<AIWheelScript>(O("wheel" + corner, x, 0.5f, z)).mywheelCollider = wheel;
			return wheel;
		}
	}
}
