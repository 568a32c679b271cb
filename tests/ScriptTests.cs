/*
 * Checks each script's behaviour by building objects directly, handing in clicks or calling
 * methods, then comparing texture names, decal states, alphas and saved prefs. The colour chosen
 * in the garage reaches the car scene only through the ChosenColor pref, which one fact writes
 * with a click and reads back through the car Start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time, each on a new scene and no saved prefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	/// <summary>
	/// xUnit makes a new instance for every fact, so this runs before each one. Emptying
	/// GameObject.all matters because tag searches and raycasts scan it.
	/// </summary>
	public ScriptTests()
	{
		GameObject.all.Clear();
		PlayerPrefs.values.Clear();
		Application.loadedLevelName = null;
		GUI.click = null;
	}

	/// <summary>
	/// Names end in the index, so a shown name gives back which texture was applied.
	/// </summary>
	static Texture2D[] Textures(string prefix, int count) =>
		Enumerable.Range(0, count).Select(i => new Texture2D { name = prefix + i }).ToArray();

	static Renderer Vehicle(string name)
	{
		var renderer = new GameObject(name).AddComponent<Renderer>();
		renderer.sharedMaterial = new Material { mainTexture = new Texture2D { name = "plain" } };
		return renderer;
	}

	/// <summary>
	/// The colours count lets a test supply fewer textures than the garage has buttons.
	/// </summary>
	static VehicleGraphicsManager Garage(int colours = 9)
	{
		var garage = new GameObject("garage").AddComponent<VehicleGraphicsManager>();
		garage.vehicle01 = Vehicle("vehicle01");
		garage.textures = Textures("colour", colours);
		garage.decal01 = new GameObject("decal01");
		garage.decal02 = new GameObject("decal02");
		garage.decal03 = new GameObject("decal03");
		garage.decal04 = new GameObject("decal04");
		return garage;
	}

	/// <summary>
	/// The click is left set. The next Click overwrites it, and the constructor clears it before
	/// the next fact.
	/// </summary>
	static void Click(VehicleGraphicsManager garage, float x, float y)
	{
		GUI.click = (x, y);
		garage.OnGUI();
	}

	static Texture Shown(Renderer vehicle) => vehicle.sharedMaterial.mainTexture;

	static bool[] Decals(VehicleGraphicsManager garage) =>
		new[] { garage.decal01, garage.decal02, garage.decal03, garage.decal04 }.Select(d => d.activeSelf).ToArray();

	// Vehicles 1 and 3 flagged, each with its own textures.
	static (VehicleTextureManager, Renderer[]) Cars()
	{
		var cars = new GameObject("cars").AddComponent<VehicleTextureManager>();
		var vehicles = Enumerable.Range(1, 5).Select(i => Vehicle("vehicle0" + i)).ToArray();
		(cars.vehicle01, cars.vehicle02, cars.vehicle03, cars.vehicle04, cars.vehicle05) =
			(vehicles[0].gameObject, vehicles[1].gameObject, vehicles[2].gameObject, vehicles[3].gameObject, vehicles[4].gameObject);
		(cars.textures, cars.textures2, cars.textures3, cars.textures4, cars.textures5) =
			(Textures("car1 ", 9), Textures("car2 ", 9), Textures("car3 ", 9), Textures("car4 ", 9), Textures("car5 ", 9));
		cars.secilenaraba01 = cars.secilenaraba03 = true;
		return (cars, vehicles);
	}

	/// <summary>
	/// For colour 2 this expects "car1 2", "plain", "car3 2", "plain", "plain".
	/// </summary>
	static void AssertColour(Renderer[] vehicles, int colour)
	{
		Assert.Equal(new[] { "car1 " + colour, "plain", "car3 " + colour, "plain", "plain" },
			vehicles.Select(v => Shown(v).name));
	}

	[Fact]
	public void HideFadesTheFirstHideObjectHitAndRestoresThemWhenAnythingElseIsHit()
	{
		var camera = new GameObject("camera").AddComponent<hide>();
		GameObject Place(string name, string tag, float x)
		{
			var o = new GameObject(name) { tag = tag };
			o.AddComponent<Collider>();
			o.AddComponent<Renderer>().sharedMaterial = new Material();
			o.transform.position = new Vector3(x, 0, 5);
			return o;
		}
		void Look(float x)
		{
			camera.transform.position = new Vector3(x, 0, 0);
			camera.Update();
		}
		var walls = new[] { Place("wall1", "hideObject", -3), Place("wall2", "hideObject", 0) };
		Place("post", "Untagged", 3);
		float[] Alphas() => walls.Select(w => w.renderer.material.color.a).ToArray();

		// Each Look puts the camera level with one object's x: -3 and 0 face the walls, 3 the
		// post, and 10 none of them, since colliders have radius 0.5.
		Look(-3);
		Look(0);
		Assert.Equal(new[] { 0.2f, 0.2f }, Alphas());
		Look(10);
		Assert.Equal(new[] { 0.2f, 0.2f }, Alphas());
		Look(3);
		Assert.Equal(new[] { 1f, 1f }, Alphas());
	}

	[Fact]
	public void GarageStartAppliesTheSavedColourAndShowsDecalOneAlone()
	{
		var garage = Garage();
		// Decals start opposite to what is expected, so the assertion only passes if Start sets
		// all four.
		garage.decal01.SetActiveRecursively(false);
		garage.decal03.SetActiveRecursively(true);
		garage.Start();
		Assert.Same(garage.textures[0], Shown(garage.vehicle01));
		Assert.Equal(new[] { true, false, false, false }, Decals(garage));

		PlayerPrefs.SetInt("ChosenColor", 6);
		garage.Start();
		Assert.Same(garage.textures[6], Shown(garage.vehicle01));
	}

	[Fact]
	public void ColourButtonsApplyAndSaveTheirColour()
	{
		var garage = Garage();
		for (var i = 0; i < 9; i++)
		{
			// Button i starts at x = 10 + 80 * i, and the extra 1 lands just inside it: i = 3
			// gives x = 251.
			Click(garage, 10 + 80 * i + 1, 41);
			Assert.Same(garage.textures[i], Shown(garage.vehicle01));
			Assert.Equal(i, PlayerPrefs.GetInt("ChosenColor"));
		}
		// A click at (5, 5) is expected to hit no button, so both texture and pref stay at 8.
		Click(garage, 5, 5);
		Assert.Same(garage.textures[8], Shown(garage.vehicle01));
		Assert.Equal(8, PlayerPrefs.GetInt("ChosenColor"));

		var few = Garage(3);
		// Button 5 is clicked with only three textures; the vehicle is expected to keep "plain".
		Click(few, 10 + 80 * 5, 40);
		Assert.Equal("plain", Shown(few.vehicle01).name);
	}

	[Fact]
	public void LoadGameLevelButtonLoadsTheWorldScene()
	{
		Click(Garage(), 129, 129);
		Assert.Equal("WorldScene", Application.loadedLevelName);
	}

	[Fact]
	public void DecalButtonsShowTheirDecalAloneAndSaveIt()
	{
		var garage = Garage();
		for (var i = 0; i < 4; i++)
		{
			// Decal button i is clicked at x = 137 + 150 * i (i = 2 gives 437). The saved decal
			// number is expected to be one-based.
			Click(garage, 10 + 150 * i + 127, 663);
			Assert.Equal(Enumerable.Range(0, 4).Select(d => d == i), Decals(garage));
			Assert.Equal(i + 1, PlayerPrefs.GetInt("savedDecal"));
		}
	}

	[Fact]
	public void VehicleStartRestoresTheColourSavedByTheGarage()
	{
		// x = 330 equals 10 + 80 * 4, the left edge of button 4, and is inside it because Clicked
		// compares with >=. This saves colour 4 for the car Start to restore.
		Click(Garage(), 330, 40);
		var (cars, vehicles) = Cars();
		cars.Start();
		AssertColour(vehicles, 4);
	}

	[Fact]
	public void ColourMethodsRecolourTheFlaggedVehiclesAndSave()
	{
		var (cars, vehicles) = Cars();
		var methods = new System.Action[] { cars.Mavi, cars.Kirmizi, cars.Yesil, cars.Sari };
		for (var i = 0; i < 4; i++)
		{
			methods[i]();
			AssertColour(vehicles, i);
			Assert.Equal(i, PlayerPrefs.GetInt("ChosenColor"));
		}
	}

	[Fact]
	public void ArabaSectiLoadsLevelSelect()
	{
		Cars().Item1.ArabaSecti();
		Assert.Equal("Level Select", Application.loadedLevelName);
	}
}
