// Stand-in for ADOX (ADO Extensions for DDL): the base interface that Columns and Tables
// (src/ADOX/) derive from. No member of it is called.
namespace ADOX
{
    public interface _Collection
    {
    }
}
