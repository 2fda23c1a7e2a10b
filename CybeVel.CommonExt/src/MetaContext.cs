using System;
using System.ComponentModel;
using Microsoft.Extensions.Configuration;

public class MetaContext
{
    public IConfigurationRoot ConfigRoot { get; set; }

    public MetaContext()
    {
        var env = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT");
        // Later sources override earlier ones: environment variables win over
        // appsettings.{env}.json, which wins over appsettings.json. A dot separates the parts, so env
        // "Production" gives appsettings.Production.json. An unset variable makes env null, and the
        // name becomes appsettings.json again.
        var builder = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile($"appsettings.json", optional: true, reloadOnChange: false)
            .AddJsonFile($"appsettings{(String.IsNullOrEmpty(env) ? "" : "." + env)}.json", optional: true, reloadOnChange: false)
            .AddEnvironmentVariables();

        ConfigRoot = builder.Build();
    }

    public string GetSettingValue(string key, string defaultValue)
    {
        return GetSettingValue<string>(key, defaultValue);
    }

    public T GetSettingValue<T>(string key, T defaultValue)
    {
        var stringvalue = ConfigRoot[key];
        // Empty or whitespace values fall back to defaultValue. Conversion uses the invariant
        // culture, so "1.5" parses the same under any locale.
        if (String.IsNullOrWhiteSpace(stringvalue))
            return defaultValue;

        else
        {
            TypeConverter tc = TypeDescriptor.GetConverter(typeof(T));
            T result = (T)tc.ConvertFromInvariantString(stringvalue);
            return result;
        }

    }

    public T GetSettingValue<T>(string key)
    {
        var stringvalue = ConfigRoot[key];
        // Only a missing key gives default(T) here; an empty string still goes to the converter.
        if (stringvalue == null)
            return default(T);

        TypeConverter tc = TypeDescriptor.GetConverter(typeof(T));
        T result = (T)tc.ConvertFromInvariantString(stringvalue);
        return result;
    }

}
