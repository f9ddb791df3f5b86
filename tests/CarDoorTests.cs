/*
 * Checks the car-door script through xUnit facts, each on a fresh rig from Program.BuildRig, since
 * xUnit builds a new test-class instance per fact. Touch fakes a tagged collider entering or
 * leaving the door's trigger, and AssertPartners checks both partners at once.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class CarDoorTests
{
	CarDoorScriptSastiWali script = Program.BuildRig();
	GameObject[] partners => new[] { script.partnerNPC1, script.partnerNPC2 };

	void Touch(string message, string tag)
	{
		GameObject other = new GameObject();
		other.tag = tag;
		script.gameObject.SendMessage(message, other.AddComponent<BoxCollider>());
	}

	void AssertPartners(float stoppingDistance, GameObject target)
	{
		foreach (GameObject partner in partners)
		{
			Assert.True(partner.activeSelf);
			Assert.Null(partner.transform.parent);
			Assert.Equal(stoppingDistance, partner.GetComponent<UnityEngine.NavMeshAgent>().stoppingDistance);
			// Passing null checks that the partners have no target; target?.transform avoids
			// dereferencing null.
			Assert.Same(target?.transform, partner.GetComponent<AICharacterControl>().target);
		}
	}

	[Fact]
	public void OnlyThePlayerNearTheCarShowsAndHidesTheEnterCarButton()
	{
		// Enemy steps are interleaved to show that only the Player tag moves the button.
		Touch("OnTriggerEnter", "Enemy");
		Assert.False(script.enterCarButton.activeSelf);
		Touch("OnTriggerEnter", "Player");
		Assert.True(script.enterCarButton.activeSelf);
		Touch("OnTriggerExit", "Enemy");
		Assert.True(script.enterCarButton.activeSelf);
		Touch("OnTriggerExit", "Player");
		Assert.False(script.enterCarButton.activeSelf);
	}

	[Fact]
	public void EnterCarHandsThePlayerToTheCar()
	{
		// Brings the player near first, so the button is shown and the later check that EnterCar
		// hides it means something.
		Touch("OnTriggerEnter", "Player");
		script.EnterCar();
		GameObject player = script.gameManager.player;
		Assert.Same(script.car.transform, player.transform.parent);
		Assert.False(player.activeSelf);
		Assert.True(script.passengerDoorTrigger.activeSelf);
		Assert.False(script.GetComponent<BoxCollider>().enabled);
		Assert.False(script.Camera_Banda.activeSelf);
		Assert.True(script.Camera_Car.activeSelf);
		Assert.Equal(0, script.car.GetComponent<Rigidbody>().drag);
		AssertPartners(0.5f, script.passengerDoorTrigger);
		Assert.False(script.enterCarButton.activeSelf);
		Assert.False(script.playerControlsUI.activeSelf);
		Assert.True(script.carControlsUI.activeSelf);
	}

	[Fact]
	public void ExitCarGivesThePlayerBack()
	{
		script.EnterCar();
		// Parents and hides the partners first, so AssertPartners then checks that ExitCar clears
		// their parent and shows them again.
		foreach (GameObject partner in partners)
		{
			partner.transform.parent = script.car.transform;
			partner.SetActive(false);
		}
		script.ExitCar();
		GameObject player = script.gameManager.player;
		Assert.Null(player.transform.parent);
		Assert.True(player.activeSelf);
		Assert.False(script.passengerDoorTrigger.activeSelf);
		Assert.True(script.Camera_Banda.activeSelf);
		Assert.False(script.Camera_Car.activeSelf);
		Assert.Equal(5, script.car.GetComponent<Rigidbody>().drag);
		AssertPartners(5, player);
		Assert.True(script.playerControlsUI.activeSelf);
		Assert.False(script.carControlsUI.activeSelf);
	}

	[Fact]
	public void AfterNpcfalseEnteringAndExitingLeaveThePartnersAlone()
	{
		script.npcfalse();
		script.EnterCar();
		// A stopping distance of 0 and a null target are the rig's untouched partner values, so
		// these checks mean EnterCar and ExitCar left the partners alone.
		AssertPartners(0, null);
		script.ExitCar();
		AssertPartners(0, null);
	}
}
