// Stand-in for the framework's virtual file system: assemblies whose embedded files are served.
namespace Ixtetor.Galralin.VirtualFileSystem;

public class GalralinVirtualFileSystemOptions
{
    public EmbeddedFileSetList FileSets { get; } = [];
}

public class EmbeddedFileSetList : List<Assembly>
{
    public void AddEmbedded<TModule>() => Add(typeof(TModule).Assembly);
}
