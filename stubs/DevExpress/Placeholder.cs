// Stand-in for the DevExpress controls, which no package registry here serves. Filled by the stand-ins part.
