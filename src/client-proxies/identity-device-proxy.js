// Client proxy of /api/identity-device, and the index pages' filters.
var identityDevice = (() => {
    const url = (path, input) => '/api/identity-device/' + path + '?' + new URLSearchParams(Object.entries(input).filter(e => e[1]));
    const get = (path, input) => fetch(url(path, input)).then(response => response.json());
    return {
        devices: { getList: input => get('devices', input) },
        deviceActivations: {
            getList: input => get('device-activations', input),
            getListAsExcelFileUrl: input => url('device-activations/as-excel-file', input)
        },
        filters: {
            get: () => Object.fromEntries([['filterText', document.getElementById('FilterText').value],
                ...[...document.querySelectorAll('#AdvancedFilterSection [name]')].map(e => [e.name.replace(/Filter$/, ''), e.value])]),
            bind: reload => {
                const section = document.getElementById('AdvancedFilterSection');
                document.getElementById('SearchForm').onsubmit = e => { e.preventDefault(); reload(); };
                document.getElementById('AdvancedFilterSectionToggler').onclick = () => section.style.display = section.style.display ? '' : 'none';
                section.onchange = reload;
            }
        }
    };
})();
