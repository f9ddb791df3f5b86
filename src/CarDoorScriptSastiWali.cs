using UnityEngine;

/// <summary>
/// Handles entering and leaving one car. The same panel, camera, drag and stopping-distance values
/// are set in opposite ways by EnterCar and ExitCar, so any change to one should be mirrored in the
/// other.
/// </summary>
public class CarDoorScriptSastiWali : MonoBehaviour
{
	public GameManager gameManager;
	public GameObject enterCarButton; //Enter Car Button shown when the player is near the car
	public GameObject car, passengerDoorTrigger;
	
	public GameObject partnerNPC1, partnerNPC2;
	public GameObject playerControlsUI, carControlsUI;
	public bool isnpcs;
	public GameObject Camera_Banda, Camera_Car;

	/// <summary>
	/// Once called, entering and exiting no longer change the partners' targets or stopping
	/// distances.
	/// </summary>
	public void npcfalse(){
		isnpcs = false;
	}
	
	//Used for getting in the car as a player
	public void EnterCar()
	{
		// The player is parented before being hidden, so the car carries it and it reappears at
		// the car's position on exit.
		gameManager.player.transform.parent = car.transform; //Sets the player's object to be a child of the vehicle
		gameManager.player.SetActive(false); //Deactivate the main player object, because it is a child of the vehicle, its position will be manipulated by the car
		passengerDoorTrigger.SetActive(true); //Passenger door trigger area activated, so that the Exit button can be seen	
		GetComponent<BoxCollider>().enabled = false; //Door trigger area deactivated, so that it won't trigger the Enter Car button in the UI
		Camera_Banda.SetActive(false);
		Camera_Car.SetActive(true);
		// With zero drag the car drives freely; ExitCar sets it back to 5 so the empty car slows
		// to a stop.
		car.GetComponent<Rigidbody>().drag = 0;
		
		if(isnpcs){
		partnerNPC1.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 0.5f; //Set the navmesh agent stopping distance for AI npc partner so that it would stop before the passenger door
		partnerNPC2.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 0.5f;
		partnerNPC1.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().SetTarget(passengerDoorTrigger.transform); //Set the navmesh target of AI npc partner to the passenger door, so that it would head towards
		partnerNPC2.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().SetTarget(passengerDoorTrigger.transform);
		}
		
		enterCarButton.SetActive(false); //Enter Car UI button deactivated
		
		playerControlsUI.SetActive(false);
		carControlsUI.SetActive(true);
	}
	
	//Used for getting out of the car as a player
	public void ExitCar()
	{
		
		gameManager.player.transform.parent = null; //Remove player's object as a child of the vehicle
		gameManager.player.SetActive(true); //Reactivate the main player object, same position as where the player was last in vehicle
		passengerDoorTrigger.SetActive(false); //Passenger door trigger area deactivated, so that the Exit button won't be as a UI request
		Camera_Banda.SetActive(true);
		car.GetComponent<Rigidbody>().drag = 5;
		
		Camera_Car.SetActive(false);
		
		if(isnpcs){
		// Partners are unparented before being reactivated, so they move on their own again.
		partnerNPC1.transform.parent = null;
		partnerNPC1.SetActive(true);
		
		partnerNPC2.transform.parent = null;
		partnerNPC2.SetActive(true);
		
		// At 5 they stop a short way from the player instead of walking into it.
		partnerNPC1.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 5f; //Set the navmesh agent stopping distance for AI npc partner back to 5
		partnerNPC2.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance = 5f;
		partnerNPC1.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().SetTarget(gameManager.player.transform); //Set the navmesh target of AI npc partner back to the player, so that it would head back to the player.
		partnerNPC2.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().SetTarget(gameManager.player.transform);
		
		}
		
		playerControlsUI.SetActive(true);
		carControlsUI.SetActive(false);
	}
	
		
	private void OnTriggerEnter(Collider col) 	//Checks if the player is near the car
    {
        // Only objects tagged Player count, and this object's BoxCollider must be a trigger for
        // this to fire.
        if (col.gameObject.CompareTag("Player")) //When the player is near car, this will trigger the UI button for Enter Car to be shown.
        {
            enterCarButton.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider col) //Checks if the player already left the car
    {
        if (col.gameObject.CompareTag("Player")) //When the player leaves the car trigger area, the UI button for Enter Car will be hidden.
        {
            enterCarButton.SetActive(false);
        }
    }
}
