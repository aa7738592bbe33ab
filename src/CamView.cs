/// <summary>
/// Camera views in the order UpdateCamIndex steps through them; after the last it wraps to EndCam.
/// </summary>
public enum CamView {
	EndCam = 0,
	FreeOrbit,
	DriveView,
	TopView,
	SideView,
	FrontView,
	RearView,
	WheelView,
	PassengerView
}
