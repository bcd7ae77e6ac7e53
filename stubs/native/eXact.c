/* Stand-in for the eXact handheld's native library eXact.dll (built as libeXact.so) and, from the same source, for
 * eXactAutoScan.dll (libeXactAutoScan.so, the eXact on its AutoScan guide), as InstrumentConnectionAries and
 * InstrumentConnectionAutoScan call them through DllImport. The instrument's readings come from the file the
 * ATSII_EXACT_READINGS setting (environment variable) names, in the format of stubs/Devices/DeviceReadings.cs:
 * "key: value" lines, '#' comments; a value of 31 numbers (400..700 nm at 10 nm, percent) is a sample measured in
 * file order, the sample keyed "paper" is what a paper reading measures; string keys: "serial" (serial number),
 * "wireless" (the Bluetooth/WiFi devices in reach, ';' separated). The device has one optical path: its M0, M1
 * and M3 spectral sets read the same spectrum. Connect fails (error 1) when the readings file can't be read. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define BANDS 31
#define MAX_SAMPLES 64
#define MAX_VALUES 32
#define MAX_PATCHES 256
#define TEXT 4096

enum { SCAN_ERROR = -1, SCAN_IDLE = 0, SCAN_READY = 1, SCAN_COMPLETE = 3, PAPER_COMPLETE = 5, SCAN_CANCELLED = 6 };

static char s_keys[MAX_SAMPLES][64];
static double s_samples[MAX_SAMPLES][BANDS];
static int s_sampleCount, s_next;
static char s_valueKeys[MAX_VALUES][64];
static char s_values[MAX_VALUES][TEXT];
static int s_valueCount;

static int s_connected, s_calibrated, s_dataReady, s_scanStatus, s_scanConfigured, s_scanCount;
static double s_current[BANDS];
static double s_scan[MAX_PATCHES][BANDS];
static char s_method[256] = "USB";
static char s_reply[TEXT];
static char s_text[TEXT];
static int s_errorCode;
static char s_error[512] = "";

static void SetError(int code, const char *message)
{
    s_errorCode = code;
    snprintf(s_error, sizeof s_error, "%s", message);
}

static char *Trim(char *s)
{
    char *end;
    while (*s == ' ' || *s == '\t') s++;
    end = s + strlen(s);
    while (end > s && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r' || end[-1] == '\n')) *--end = '\0';
    return s;
}

static int LoadReadings(void)
{
    const char *path = getenv("ATSII_EXACT_READINGS");
    char line[TEXT];
    FILE *file;
    s_sampleCount = s_valueCount = s_next = 0;
    if (path == NULL || (file = fopen(path, "r")) == NULL)
    {
        return 0;
    }
    while (fgets(line, sizeof line, file) != NULL)
    {
        char *hash = strchr(line, '#'), *colon, *key, *value, *p, *end;
        double refls[BANDS];
        int n = 0;
        if (hash != NULL) *hash = '\0';
        if ((colon = strchr(line, ':')) == NULL) continue;
        *colon = '\0';
        key = Trim(line);
        value = Trim(colon + 1);
        for (p = value; n < BANDS; n++, p = end)
        {
            refls[n] = strtod(p, &end);
            if (end == p) break;
        }
        if (n == BANDS && *Trim(p) == '\0' && s_sampleCount < MAX_SAMPLES)
        {
            snprintf(s_keys[s_sampleCount], 64, "%s", key);
            memcpy(s_samples[s_sampleCount++], refls, sizeof refls);
        }
        else if (s_valueCount < MAX_VALUES)
        {
            snprintf(s_valueKeys[s_valueCount], 64, "%s", key);
            snprintf(s_values[s_valueCount++], TEXT, "%s", value);
        }
    }
    fclose(file);
    return s_sampleCount > 0;
}

static const char *Value(const char *key, const char *fallback)
{
    int i;
    for (i = 0; i < s_valueCount; i++) if (strcasecmp(s_valueKeys[i], key) == 0) return s_values[i];
    return fallback;
}

static void MeasureNext(double *refls)
{
    memcpy(refls, s_samples[s_next], sizeof s_samples[0]);
    s_next = (s_next + 1) % s_sampleCount;
}

static void MeasurePaper(void)
{
    int i;
    for (i = 0; i < s_sampleCount; i++)
    {
        if (strcasecmp(s_keys[i], "paper") == 0)
        {
            memcpy(s_current, s_samples[i], sizeof s_current);
            return;
        }
    }
    MeasureNext(s_current);
}

static const char *Spectrum(const double *refls)
{
    int i, at = 0;
    for (i = 0; i < BANDS; i++) at += snprintf(s_text + at, TEXT - at, i ? " %.4f" : "%.4f", refls[i]);
    return s_text;
}

static int ScanPatches(int count)
{
    int i;
    if (!s_connected || count <= 0 || count > MAX_PATCHES)
    {
        SetError(3, "The scan is not configured.");
        s_scanStatus = SCAN_ERROR;
        return 0;
    }
    for (i = 0; i < count; i++) MeasureNext(s_scan[i]);
    s_scanCount = count;
    s_scanStatus = SCAN_COMPLETE;
    return 1;
}

int Connect(void)
{
    if (!LoadReadings())
    {
        SetError(1, "No instrument answers on the connection.");
        return 0;
    }
    s_connected = 1;
    s_scanStatus = SCAN_IDLE;
    SetError(0, "");
    return 1;
}

int Disconnect(void) { s_connected = 0; return 1; }
int IsConnected(void) { return s_connected; }
int SetLanguage(int lang) { (void)lang; return 1; }
int GetSpectralSetCount(void) { return 3; }
int GetAngles(void) { return 3; }
int GetWavelengths(void) { return BANDS; }
int GetWavelengthValue(int index) { return 400 + 10 * index; }
int GetLastErrorCode(void) { return s_errorCode; }
const char *GetLastErrorString(void) { return s_error; }
int IsDataReady(void) { return s_dataReady; }
int GetCalStatus(void) { return s_calibrated ? 0 : 1; }
int ScanGetStatus(void) { return s_scanStatus; }
int ScanGetCount(void) { return s_scanCount; }

const char *GetAngleValue(int index)
{
    static const char *names[] = { "M0", "M1", "M3" };
    return index >= 0 && index < 3 ? names[index] : "";
}

const char *GetSerialNum(void) { return Value("serial", "0"); }

int Calibrate(void)
{
    if (!s_connected)
    {
        SetError(2, "The instrument is not connected.");
        return 0;
    }
    s_calibrated = 1;
    return 1;
}

int Measure(void)
{
    if (!s_connected) return 0;
    MeasureNext(s_current);
    s_dataReady = 1;
    return 1;
}

float GetSpectralData(int angle, int wl)
{
    return angle >= 0 && angle < 3 && wl >= 0 && wl < BANDS ? (float)s_current[wl] : 0.0f;
}

int SetOption(const char *setting, const char *option)
{
    if (strcmp(setting, "Connection_Method") != 0) return 0;
    snprintf(s_method, sizeof s_method, "%s", option);
    return 1;
}

const char *GetSettingOptions(const char *setting)
{
    if (strcmp(setting, "Connection_Method") != 0) return "";
    snprintf(s_reply, sizeof s_reply, "USB;%s", Value("wireless", ""));
    return s_reply;
}

const char *Execute(const char *command)
{
    int count, sheet;
    float width;
    if (!s_connected)
    {
        SetError(2, "The instrument is not connected.");
        return "";
    }
    if (strcmp(command, "IsM0M1Compliant") == 0) return "1";
    if (strcmp(command, "Meas Get FilterPosition") == 0) return "0";
    if (strncmp(command, "Menu Go ", 8) == 0 || strncmp(command, "TaskListPaper Set", 17) == 0)
    {
        if (strcmp(command, "Menu Go TaskListPaper") == 0)
        {
            MeasurePaper();
            s_dataReady = 1;
            s_scanStatus = PAPER_COMPLETE;
        }
        return "OK";
    }
    if (sscanf(command, "autoscanconfig %d %f", &count, &width) == 2)
    {
        s_scanConfigured = count;
        s_scanStatus = SCAN_READY;
        return "OK";
    }
    if (sscanf(command, "AutoScanStart %d", &sheet) == 1)
    {
        return ScanPatches(s_scanConfigured) ? "OK" : "";
    }
    SetError(4, "Unknown command.");
    return "";
}

int ScanConfig(int patchCount, float patchWidth)
{
    (void)patchWidth;
    if (!s_connected) return 0;
    s_scanConfigured = patchCount;
    s_scanStatus = SCAN_READY;
    return 1;
}

int ScanStart(void) { return ScanPatches(s_scanConfigured); }

int ScanAbort(void)
{
    s_scanStatus = SCAN_CANCELLED;
    return 1;
}

const char *ScanGetData(int patchIndex, int dataSet)
{
    (void)dataSet;
    return patchIndex >= 0 && patchIndex < s_scanCount ? Spectrum(s_scan[patchIndex]) : "";
}
