/// <summary>
/// The round's shared state, read and written by the scripts.
/// </summary>
public static class StaticVariables {
  public static bool isTakeOff, takeOffAnimation, landingAnimation, isStartEngine, isOnAirPort, isWin, isInLandingZine;
  public static int taskCount, taskInLevel;
  public static float planeSpeed, planeAltitide;
}
