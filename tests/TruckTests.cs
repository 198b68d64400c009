/*
 * Tests run against a freshly reset engine: one checks how the truck's two health readouts change
 * as the motor is detached and a vehicle is added, the other that camera input turns only the
 * fully set up camera.
 */
using UnityEngine;
using Xunit;

public class TruckTests : SceneTest
{
	[Fact]
	public void HealthReadoutFollowsTheVehicleUnderIt()
	{
		var truck = Scenes.Truck();
		Engine.Run(1);
		Assert.Equal("456 / 1000", truck.t1.text);
		Assert.Equal("456 / 1000", truck.t2.text);
		// After the motor is detached, t1 still reads its earlier value on the next run.
		truck.GetComponentInChildren<Motor>().transform.parent = null;
		Engine.Run(1);
		Assert.Equal("456 / 1000", truck.t1.text);
		Scenes.Vehicle(truck, 1);
		Engine.Run(1);
		Assert.Equal("1000 / 1000", truck.t2.text);
	}

	[Fact]
	public void CameraTurnsByTheAxes()
	{
		Input.SetAxis("Mouse X", 2);
		Input.SetAxis("Mouse Y", -1);
		var camera = Scenes.Camera();
		var noAxis = Scenes.Camera();
		// With its x axis name blanked, this camera must stay unturned.
		noAxis.GetComponent<BasicCameraInput>().xInputAxis = "";
		var noControl = new GameObject("No control", typeof(BasicCameraInput));
		noControl.GetComponent<BasicCameraInput>().xInputAxis = noControl.GetComponent<BasicCameraInput>().yInputAxis = "Mouse X";
		Engine.Run(10);
		Assert.Equal(new Vector3(10, 20, 0), camera.transform.eulerAngles);
		Assert.Equal(default, noAxis.transform.eulerAngles);
		Assert.Equal(default, noControl.transform.eulerAngles);
	}
}
