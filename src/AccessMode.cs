// The access mode that some pieces name unqualified (AccessMode.ReadOnly...) and compare with
// AppSettings.ajsz and AppSettings.Mode is AppSettings.AccessMode.
global using AccessMode = AppSettings.AccessMode;
