// Stands in for Plugin.Permissions (CrossPermissions, PermissionsImplementation): the host is a device whose user
// has allowed the app everything it asks for, so checks and requests answer Granted at once.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
	public enum Permission { Unknown, Camera, Location, Storage }

	public enum PermissionStatus { Denied, Disabled, Granted, Restricted, Unknown }
}

namespace Plugin.Permissions
{
	public static class CrossPermissions
	{
		public static PermissionsImplementation Current => PermissionsImplementation.Current;
	}

	public class PermissionsImplementation
	{
		public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

		public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) => Task.FromResult(PermissionStatus.Granted);

		public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
		{
			var results = new Dictionary<Permission, PermissionStatus>();
			foreach (var permission in permissions)
				results[permission] = PermissionStatus.Granted;
			return Task.FromResult(results);
		}

		// Requests complete at once here, so no request waits for the activity's answer.
		public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
		{
		}
	}
}
