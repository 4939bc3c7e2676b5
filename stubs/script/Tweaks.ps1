<#
	Stand-in for the PowerShell tweak script that IxraTro wraps, written for trying the
	program (the real script cannot be had here). Its functions, in the module beside it,
	only print their names and arguments.
#>

#Requires -RunAsAdministrator
#Requires -Version 5.1

Remove-Module -Name Sophia -Force -ErrorAction Ignore
Import-Module -Name $PSScriptRoot\Module\Sophia.psm1 -Force

#region Initial Actions
InitialActions -Warning

# InitialActions
#endregion Initial Actions

#region System Protection
# Create a restore point before the changes
CreateRestorePoint
#endregion System Protection

#region Privacy & Telemetry
# Disable the connected user experiences and telemetry service
DiagTrackService -Disable

# Enable the connected user experiences and telemetry service (default value)
# DiagTrackService -Enable

# Do not let apps use the advertising ID
AdvertisingID -Disable

# Let apps use the advertising ID (default value)
# AdvertisingID -Enable

# Block app access to the listed devices (Camera, Microphone, Location)
BlockAppAccess Camera, Microphone
#endregion Privacy & Telemetry

#region UI & Personalization
# Show file name extensions
FileExtensions -Show

# Hide file name extensions (default value)
# FileExtensions -Hide

# Show or hide the Desktop and Documents folders in This PC (Show or Hide for each)
UserFolders -Desktop Show -Documents Show
#endregion UI & Personalization

#region OneDrive
# Uninstall the cloud storage client
# OneDrive -Uninstall

# Install the cloud storage client for the current user (default value)
# OneDrive -Install

# Install the cloud storage client for all users
# OneDrive -Install -AllUsers
#endregion OneDrive

#region System
# Disable hibernation
Hibernation -Disable

# Enable hibernation (default value)
# Hibernation -Enable

# Disable the listed optional features (FaxServices, XPSViewer, MediaPlayback)
WindowsFeatures -Disable FaxServices, XPSViewer

# Enable the optional features again (default value)
# WindowsFeatures -Enable

# Open an extension with a program and give it an icon
Set-Association -ProgramPath "%SystemRoot%\System32\notepad.exe" -Extension .txt -Icon "%SystemRoot%\System32\notepad.exe,0"
#endregion System

#region WSL
# Install the Windows Subsystem for Linux
# InstallWSL
#endregion WSL

#region UWP apps
# Uninstall the preinstalled apps for the current user
# UninstallUWPApps -CurrentUser

# Uninstall the preinstalled apps for all users
# UninstallUWPApps -AllUsers
#endregion UWP apps

#region Gaming
# Disable the Xbox Game Bar
XboxGameBar -Disable

# Enable the Xbox Game Bar (default value)
# XboxGameBar -Enable
#endregion Gaming

#region Scheduled tasks
# Register a task that cleans up unused files and updates
CleanupTask -Register

# Delete the cleanup task (default value)
# CleanupTask -Delete
#endregion Scheduled tasks

#region Defender & Security
# Enable Microsoft Defender network protection
NetworkProtection -Enable

# Disable Microsoft Defender network protection (default value)
# NetworkProtection -Disable
#endregion Defender & Security

#region Context menu
# Hide the "Cast to device" item in the context menu of media files
CastToDeviceContext -Hide

# Show the "Cast to device" item in the context menu of media files (default value)
# CastToDeviceContext -Show
#endregion Context menu

#region Update Policies
# Reset the Windows Update policies to their defaults
# UpdatePolicies
#endregion Update Policies

PostActions
Errors
