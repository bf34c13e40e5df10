/*
 * Nine taxes are numbered 1 to 9 without gaps, from IncomeTax to TaxOnTransfers; zero, the
 * default, has no name.
 */
namespace FMRTE_Framework.GameObjects
{
    enum TaxType
    {
        IncomeTax = 1,
        EmployerTax = 2,
        CorporationTax = 3,
        VAT = 4,
        NationalInsuranceEmployee = 5,
        NationalInsuranceEmployer = 6,
        PensionEmployee = 7,
        PensionEmployer = 8,
        TaxOnTransfers = 9,
    }
}
