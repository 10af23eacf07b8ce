// Stands in for the in-app purchase plug-in's event data, which nothing here reads.
public class CEvent
{
}
