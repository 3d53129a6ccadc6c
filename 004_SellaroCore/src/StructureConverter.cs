/*
 * Keeps a runtime object and its storage form in step: setting either side converts through
 * StoreData or LoadData and caches both. The default conversions are plain as-casts, so they yield
 * null unless one type can be cast to the other.
 */
namespace Sellaro.Core
{
    public class StructureConverter<TRuntime, TStorage> where TRuntime : class where TStorage : class
    {
        TRuntime _Runtime;
        TStorage _Storage;

        public TRuntime Runtime
        {
            // Returns the cached runtime object, so edits to it are kept.
            get => _Runtime;
            set { _Runtime = value; _Storage = StoreData(_Runtime); }
        }
        public TStorage Storage
        {
            // Rebuilt from the current runtime object on each read rather than taken from the
            // cached field.
            get => StoreData(_Runtime);
            set { _Storage = value; _Runtime = LoadData(_Storage); }
        }

        public StructureConverter()
        {
        }

        public StructureConverter(TRuntime runtimeObject)
        {
            Runtime = runtimeObject;
        }

        public StructureConverter(TStorage storageObject)
        {
            Storage = storageObject;
        }

        protected virtual TStorage StoreData(TRuntime runtime) => runtime as TStorage;

        protected virtual TRuntime LoadData(TStorage storage) => storage as TRuntime;
    }
}
