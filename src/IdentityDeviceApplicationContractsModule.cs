/*
 * Empty module that the application module depends on.
 */
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.IdentityDevice;

public class IdentityDeviceApplicationContractsModule : GalralinModule
{
}
