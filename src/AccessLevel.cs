// The permission level that some pieces name unqualified (AccessLevel.View, AccessLevel.Edit) is the
// level of AccessChecker's checks, which those pieces pass it to.
global using AccessLevel = AccessChecker.AccessLevel;
