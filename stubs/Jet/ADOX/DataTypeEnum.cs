// Stand-in for ADOX (ADO Extensions for DDL) as login.cs uses it: the column types it names.
namespace ADOX
{
    public enum DataTypeEnum
    {
        adVarWChar = 202,
        adLongVarWChar = 203
    }
}
