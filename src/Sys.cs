/// <summary>
/// Holds one shared, writable build type that starts as client; the tests reassign it.
/// </summary>
public static class Sys
{
	public enum BuildType { client, server, testClient, testServer }
	public static BuildType buildType = BuildType.client;
}
