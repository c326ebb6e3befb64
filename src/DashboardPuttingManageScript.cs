/*
 * The screen script of the scene DashBoard_Putting, which MemoryScript.LoadLevel opens instead of
 * DashBoard for the club "Putter": the same dashboard, its loading panel included.
 */
public class DashboardPuttingManageScript : DashboardManageScript {
}
