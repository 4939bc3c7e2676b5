# Stand-in for the module of the PowerShell tweak script that IxraTro wraps (each function only prints its name and arguments)

# Windows: 11
# Architecture: x64

function InitialActions { Write-Host "InitialActions $($args | ForEach-Object { $_ -join ', ' })" }
function CreateRestorePoint { Write-Host "CreateRestorePoint $($args | ForEach-Object { $_ -join ', ' })" }
function DiagTrackService { Write-Host "DiagTrackService $($args | ForEach-Object { $_ -join ', ' })" }
function AdvertisingID { Write-Host "AdvertisingID $($args | ForEach-Object { $_ -join ', ' })" }
function BlockAppAccess { Write-Host "BlockAppAccess $($args | ForEach-Object { $_ -join ', ' })" }
function FileExtensions { Write-Host "FileExtensions $($args | ForEach-Object { $_ -join ', ' })" }
function UserFolders { Write-Host "UserFolders $($args | ForEach-Object { $_ -join ', ' })" }
function OneDrive { Write-Host "OneDrive $($args | ForEach-Object { $_ -join ', ' })" }
function Hibernation { Write-Host "Hibernation $($args | ForEach-Object { $_ -join ', ' })" }
function WindowsFeatures { Write-Host "WindowsFeatures $($args | ForEach-Object { $_ -join ', ' })" }
function Set-Association { Write-Host "Set-Association $($args | ForEach-Object { $_ -join ', ' })" }
function InstallWSL { Write-Host "InstallWSL $($args | ForEach-Object { $_ -join ', ' })" }
function UninstallUWPApps { Write-Host "UninstallUWPApps $($args | ForEach-Object { $_ -join ', ' })" }
function XboxGameBar { Write-Host "XboxGameBar $($args | ForEach-Object { $_ -join ', ' })" }
function CleanupTask { Write-Host "CleanupTask $($args | ForEach-Object { $_ -join ', ' })" }
function NetworkProtection { Write-Host "NetworkProtection $($args | ForEach-Object { $_ -join ', ' })" }
function CastToDeviceContext { Write-Host "CastToDeviceContext $($args | ForEach-Object { $_ -join ', ' })" }
function UpdatePolicies { Write-Host "UpdatePolicies $($args | ForEach-Object { $_ -join ', ' })" }
function PostActions { Write-Host "PostActions $($args | ForEach-Object { $_ -join ', ' })" }
function Errors { Write-Host "Errors $($args | ForEach-Object { $_ -join ', ' })" }
