// The access mode that some pieces name unqualified (AccessMode.ReadOnly...) and compare with
// AppSettings.CurrentAccessMode and AppSettings.Mode is AppSettings.AccessMode.
global using AccessMode = AppSettings.AccessMode;
