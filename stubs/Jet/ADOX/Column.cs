// Stand-in for ADOX (ADO Extensions for DDL) as login.cs uses it: a column object, only constructed.
namespace ADOX
{
    public class Column
    {
    }
}
