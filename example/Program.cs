/*
 * Drives a car-door script without a scene. BuildRig wires up the door, player, car, partner and
 * UI objects that the script reads. Main then applies one command per input line to that script
 * and prints the resulting state. "near" and "away" fake a tagged collider touching the door's
 * trigger, while "enter", "exit" and "npcfalse" call the script directly. The tests reuse
 * BuildRig.
 */
using System;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

//Plays the scene's and the UI's part: builds the rig and runs steps from standard input
public static class Program
{
	//Builds the objects as the scene would and returns the door's script
	public static CarDoorScriptSastiWali BuildRig()
	{
		GameObject door = new GameObject();
		CarDoorScriptSastiWali script = door.AddComponent<CarDoorScriptSastiWali>();
		door.AddComponent<BoxCollider>();
		script.gameManager = new GameObject().AddComponent<GameManager>();
		script.gameManager.player = new GameObject();
		script.gameManager.player.tag = "Player";
		script.car = new GameObject();
		// The tests expect this drag back after ExitCar, and 0 while the player is in the car.
		script.car.AddComponent<Rigidbody>().drag = 5;
		// The door trigger, the button, the car UI and Camera_Car start hidden; playerControlsUI
		// and Camera_Banda below start shown.
		script.passengerDoorTrigger = Inactive();
		script.partnerNPC1 = Partner();
		script.partnerNPC2 = Partner();
		script.enterCarButton = Inactive();
		script.carControlsUI = Inactive();
		script.Camera_Car = Inactive();
		script.playerControlsUI = new GameObject();
		script.Camera_Banda = new GameObject();
		script.isnpcs = true;
		return script;
	}

	static GameObject Inactive()
	{
		GameObject gameObject = new GameObject();
		gameObject.SetActive(false);
		return gameObject;
	}

	static GameObject Partner()
	{
		GameObject partner = new GameObject();
		partner.AddComponent<UnityEngine.NavMeshAgent>();
		partner.AddComponent<AICharacterControl>();
		return partner;
	}

	public static void Main()
	{
		CarDoorScriptSastiWali script = BuildRig();
		string line;
		// Runs until end of input, where ReadLine returns null.
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ');
			// An unknown or empty command changes nothing but still prints the state; "near" or
			// "away" without a tag throws IndexOutOfRangeException.
			switch (words[0])
			{
				case "near":
				case "away":
					//A collider with that tag enters or leaves the door's trigger
					GameObject other = new GameObject();
					other.tag = words[1];
					// For "near Player", the door's components receive OnTriggerEnter with a new
					// collider on an object tagged "Player".
					script.gameObject.SendMessage(words[0] == "near" ? "OnTriggerEnter" : "OnTriggerExit", other.AddComponent<BoxCollider>());
					break;
				case "enter":
					script.EnterCar();
					break;
				case "exit":
					script.ExitCar();
					break;
				case "npcfalse":
					script.npcfalse();
					break;
			}
			GameObject player = script.gameManager.player;
			Console.WriteLine($"{line}: enterCarButton={script.enterCarButton.activeSelf} player={player.activeSelf}"
				+ $" playerInCar={player.transform.parent == script.car.transform} passengerDoorTrigger={script.passengerDoorTrigger.activeSelf}"
				+ $" doorCollider={script.GetComponent<BoxCollider>().enabled} Camera_Car={script.Camera_Car.activeSelf}"
				+ $" carControlsUI={script.carControlsUI.activeSelf} drag={script.car.GetComponent<Rigidbody>().drag}"
				+ $" partnerNPC1={State(script, script.partnerNPC1)} partnerNPC2={State(script, script.partnerNPC2)}");
		}
	}

	//The partner's stopping distance and target
	static string State(CarDoorScriptSastiWali script, GameObject partner)
	{
		Transform target = partner.GetComponent<AICharacterControl>().target;
		// Matches by reference, so a null target or any other transform reads "none"; after
		// EnterCar the tests expect "0.5/passengerDoor".
		string name = target == script.passengerDoorTrigger.transform ? "passengerDoor" : target == script.gameManager.player.transform ? "player" : "none";
		return partner.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance + "/" + name;
	}
}
