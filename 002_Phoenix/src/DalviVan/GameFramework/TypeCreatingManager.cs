namespace DalviVan.GameFramework
{
}
