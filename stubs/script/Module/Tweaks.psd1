# Stand-in manifest for the module of the PowerShell tweak script that IxraTro wraps
@{
	RootModule = 'Sophia.psm1'
	ModuleVersion = '1.0.0'
	PowerShellVersion = '5.1'
}
