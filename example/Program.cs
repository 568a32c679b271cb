// Does the engine's part over the stand-in: builds one scene, starts the scripts, hands in clicks,
// scene buttons and camera frames read from standard input, and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Reads one command per input line and prints the whole visible state after every line, whether
// the command matched, failed to parse or was unknown. The garage, the five-car scene and the
// camera share nothing but the static object list and the saved prefs, so a garage click can
// change what the cars pick up on a later "start".
var colours = new[] { "Blue", "Red", "Green", "Yellow", "Purple", "Teal", "Gray", "White", "Hot Pink" };
// Each texture is named prefix plus colour, so a printed name shows which array and index was
// applied: Textures("car2 ")[1] is named "car2 Red".
Texture2D[] Textures(string prefix) => colours.Select(c => new Texture2D { name = prefix + c }).ToArray();
// Each vehicle gets its own material, whose texture name marks the untouched look ("none" or "carN
// plain") in the printout.
Renderer Vehicle(string name, string texture)
{
	var renderer = new GameObject(name).AddComponent<Renderer>();
	renderer.sharedMaterial = new Material { mainTexture = new Texture2D { name = texture } };
	return renderer;
}

var garage = new GameObject("Garage").AddComponent<VehicleGraphicsManager>();
garage.vehicle01 = Vehicle("Garage vehicle", "none");
garage.textures = Textures("");
var decals = Enumerable.Range(1, 4).Select(i => new GameObject("decal0" + i)).ToArray();
(garage.decal01, garage.decal02, garage.decal03, garage.decal04) = (decals[0], decals[1], decals[2], decals[3]);

var cars = new GameObject("Vehicles").AddComponent<VehicleTextureManager>();
var vehicles = Enumerable.Range(1, 5).Select(i => Vehicle("vehicle0" + i, "car" + i + " plain")).ToArray();
(cars.vehicle01, cars.vehicle02, cars.vehicle03, cars.vehicle04, cars.vehicle05) =
	(vehicles[0].gameObject, vehicles[1].gameObject, vehicles[2].gameObject, vehicles[3].gameObject, vehicles[4].gameObject);
(cars.textures, cars.textures2, cars.textures3, cars.textures4, cars.textures5) =
	(Textures("car1 "), Textures("car2 "), Textures("car3 "), Textures("car4 "), Textures("car5 "));
// These are the same two flags the tests set; they expect a colour method to recolour vehicles 1
// and 3 and leave the other three plain.
cars.secilenaraba01 = cars.secilenaraba03 = true;
// Only these exact names are accepted by "send"; any other name falls through to the printout
// alone.
var buttons = new Dictionary<string, Action>
	{ ["Mavi"] = cars.Mavi, ["Kirmizi"] = cars.Kirmizi, ["Yesil"] = cars.Yesil, ["Sari"] = cars.Sari, ["ArabaSecti"] = cars.ArabaSecti };

var camera = new GameObject("Camera").AddComponent<hide>();
// The wall is tagged and given a material so its alpha can be read. The post has a collider but
// the default tag. Both sit at z = 5, three units either side of x = 0.
var wall = new GameObject("Wall") { tag = "hideObject" };
wall.AddComponent<Renderer>().sharedMaterial = new Material();
wall.AddComponent<Collider>();
wall.transform.position = new Vector3(-3, 0, 5);
var post = new GameObject("Post");
post.AddComponent<Collider>();
post.transform.position = new Vector3(3, 0, 5);

// Both scripts are started before any input, so saved prefs are applied once up front; "start"
// repeats this later.
garage.Start();
cars.Start();

string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	var command = words.FirstOrDefault();
	// Words that don't parse become NaN rather than throwing, so "click 10 abc" yields [10, NaN]
	// and is then rejected by Numbers.
	var n = words.Skip(1).Select(w => float.TryParse(w, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
	// Both the count and finiteness must match exactly: "camera 1 2" or "click 1 2 3" does
	// nothing.
	bool Numbers(int count) => n.Length == count && n.All(float.IsFinite);
	if (command == "click" && Numbers(2))
	{
		GUI.click = (n[0], n[1]);
		garage.OnGUI();
		// Clearing the click limits it to this one OnGUI call, so no button fires again on later
		// calls.
		GUI.click = null;
	}
	else if (command == "send" && words.Length == 2 && buttons.TryGetValue(words[1], out var button))
		button();
	else if (command == "camera" && Numbers(3))
	{
		camera.transform.position = new Vector3(n[0], n[1], n[2]);
		camera.Update();
	}
	else if (command == "start" && words.Length == 1)
	{
		garage.Start();
		cars.Start();
	}
	// Reading wall.renderer.material makes the wall's own material copy on first use, so alpha
	// changes made to that copy show here. A level that was never loaded prints as "none".
	Console.WriteLine("garage: " + garage.vehicle01.sharedMaterial.mainTexture.name
		+ " | vehicles: " + string.Join(", ", vehicles.Select(v => v.sharedMaterial.mainTexture.name))
		+ " | decals shown: " + string.Join(" ", decals.Where(d => d.activeSelf).Select(d => d.name))
		+ " | wall alpha: " + wall.renderer.material.color.a.ToString(CultureInfo.InvariantCulture)
		+ " | ChosenColor: " + PlayerPrefs.GetInt("ChosenColor") + " | savedDecal: " + PlayerPrefs.GetInt("savedDecal")
		+ " | level: " + (Application.loadedLevelName ?? "none"));
}
