/*
 * Holds the persisted application settings (temperature display and threshold, per-device scan
 * dates and life values, guard and scheduled-scan configuration, and a scan-in-progress flag) and
 * reads them through the generic BaseSettings loader, either from a given path or from the
 * instance's own SettingsPath.
 */
using System;
using System.Collections.Generic;
using AlbeLix.Models;
using CheckDrive.Interfaces;

namespace CheckDrive.Model;

public class AppSettings : BaseSettings
{
    public bool ShowFahrenheit { get; set; } = false;
    public Dictionary<string, DateTime> LastScanDictionary { get; set; } = new();
    public Dictionary<string, int> DeviceLifeDictionary { get; set; } = new();
    public int UpperTemperatureThreshold { get; set; } = 60;
    public BackgroundGuardConfiguration BackgroundGuard { get; set; } = new();

    public DateTime? LastStartDate { get; set; }
    public ScheduledScanConfiguration? ScheduledScan { get; set; }

    public bool ScanActive { get; set; }

    public AppSettings(string path) : base(path)
    {
    }

    public AppSettings()
    {
    }

    public new static AppSettings Load(string filePath)
    {
        return BaseSettings.Load<AppSettings>(filePath);
    }

    /// <summary>
    /// Assigns nothing to this instance, so callers must keep the returned object, as the guard
    /// service does by reassigning its reference.
    /// </summary>
    public AppSettings Load()
    {
        return BaseSettings.Load<AppSettings>(SettingsPath);
    }
}
