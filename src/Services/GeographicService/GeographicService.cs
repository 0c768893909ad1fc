using Microsoft.Maui.Devices;

namespace SyroRa.Services.GeographicService;

public class GeographicService : IGeographicService
{
    /// <summary>
    /// Never assigned; the methods below declare locals with the same name.
    /// </summary>
    private PermissionStatus locationPermissionStatus;

    /// <summary>
    /// Controlla e richiede il permesso di accesso alla posizione se necessario.
    /// </summary>
    /// <returns>Stato dei permessi.</returns>
    public async Task<PermissionStatus> CheckAndRequestLocationPermission()
    {
        // Verifica se il permesso di accesso alla posizione è già stato concesso
        PermissionStatus status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
        // Returns early so no prompt is shown when the permission is already granted.
        if (status == PermissionStatus.Granted)
        {
            // Permesso già concesso, restituisci lo stato
            return status;
        }
        // Su iOS, se il dispositivo è stato avviato per la prima volta, potremmo non essere in grado di chiedere il permesso
        if (status == PermissionStatus.Denied && DeviceInfo.Platform == DevicePlatform.iOS)
        {
            // Prompt non mostrato quando in background
            return status;
        }
        // Utilizza il metodo ShouldShowRationale per determinare se mostrare una spiegazione
        Permissions.ShouldShowRationale<Permissions.LocationWhenInUse>();

        // Richiedi il permesso di accesso alla posizione
        status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
        // Exceptions from the request are not caught here, unlike the two methods below.
        return status;
    }

    /// <summary>
    /// Controlla se l'applicazione ha i permessi richiesti per l'accesso alla posizione.
    /// </summary>
    /// <returns>Stato dei permessi.</returns>
    public async Task<PermissionStatus> CheckLocationPermissions()
    {
        try
        {
            PermissionStatus locationPermissionStatus = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

            // Prompts on any status other than Granted, including Denied, on every platform.
            if (locationPermissionStatus != PermissionStatus.Granted)
            {
                // Richiedi i permessi di accesso alla posizione se necessario
                locationPermissionStatus = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            }

            return locationPermissionStatus;
        }
        catch (Exception)
        {
            // Errors are mapped to Denied, so callers cannot tell a failure from a real refusal.
            return PermissionStatus.Denied;
        }
    }

    /// <summary>
    /// Controlla lo stato dei permessi di accesso alla posizione attuale.
    /// </summary>
    /// <returns>Stato dei permessi.</returns>
    public async Task<PermissionStatus> CheckStatusPermissions()
    {
        try
        {
            // Verifica lo stato attuale dei permessi di accesso alla posizione
            var locationPermissionStatus = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            // Read-only check: it never shows a prompt.
            return locationPermissionStatus;
        }
        catch (Exception)
        {
            return PermissionStatus.Denied;
        }
    }
}
