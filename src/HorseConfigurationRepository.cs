/*
 * Typed repository for horse configurations that checks each call and forwards it to the IContext
 * it holds, which SetContext can replace. Every method throws if no context is set, and Add,
 * Delete and Get also reject a null argument.
 */
using System;
using WelbeVel.Data.Common;

public class HorseConfigurationRepository : IRepository<HorseConfiguration, string>, IHorseConfigurationRepository {
    private IContext _context;

    public HorseConfigurationRepository(IContext context) {
        _context = context;
    }

    public void SetContext(IContext context)
    {
        _context = context;
    }

    public void Add(HorseConfiguration entity) {
        if (_context == null) {
            throw new NullReferenceException("context");
        }

        if (entity == null) {
            throw new ArgumentNullException("entity");
        }

        _context.Add(entity);
    }

    public void Delete(HorseConfiguration entity) {
        if (_context == null) {
            throw new NullReferenceException("context");
        }

        if (entity == null) {
            throw new ArgumentNullException("entity");
        }

        _context.Delete(entity);
    }

    public void DeleteAll() {
        if (_context == null) {
            throw new NullReferenceException("context");
        }

        _context.DeleteAll();
    }

    public HorseConfiguration Get(string id) {
        if (_context == null) {
            throw new NullReferenceException("context");
        }

        if (id == null ) {
            throw new ArgumentNullException("id");
        }

        // The as cast turns a result of any other type into null instead of throwing.
        return _context.Get(id) as HorseConfiguration;
    }

    public HorseConfiguration[] GetAll() {
        if (_context == null) {
            throw new NullReferenceException("context");
        }

        // The cast succeeds only when the runtime array type is HorseConfiguration[];
        // HorseConfigurationContext.GetAll returns its list's ToArray, which has that type, while
        // a plain object[] would give null.
        return _context.GetAll() as HorseConfiguration[];
    }
}
