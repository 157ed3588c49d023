// One line of the site's PathMapConfig.txt: a client computer (name or wildcard), a folder on it and
// the storage vault's data-source path it maps to. Read by the web client (_Default) and by the
// configuration tool (020 Config), which builds this file too.
public struct PathMapStruct
{
    public string clientName;
    public string clientPath;
    public string dataSourcePath;
}
